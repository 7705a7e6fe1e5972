/*
 * Encrypts strings with DES into Base64 text and decrypts such text back, deriving both the key
 * and the initialisation vector from the one constant KEY. Encrypt and Decrypt fold the key bytes
 * with the same ResizeBytesArray call, so the keys they use match. Certificate checks a password
 * by decrypting the stored value and comparing it as plain text. Decrypt returns empty for empty
 * input, passes two fixed plain strings through unchanged, and returns null on any decoding or
 * decryption failure.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace EvvoDex.Template
{
    public class Security
    {
        /// <summary>
        /// Its UTF-8 bytes are folded to DES's 8-byte length for the key and again for the IV, so
        /// the key and the IV get the same 8 bytes.
        /// </summary>
        const string KEY = "ENCRYPTION_KEY_PLACEHOLDER";

        #region メソッド Encrypt

        /// <summary>
        /// 指定された暗号キーを暗号化し、Base64エンコーディングして返す
        /// </summary>
        /// <param name="str">暗号キー</param>
        /// <returns>Base64エンコーディングされた暗号キー</returns>
        public string Encrypt(string str)
        {
            //文字列をByte型配列に変換する
            byte[] byteDataToEncrypt = System.Text.Encoding.UTF8.GetBytes(str);
            //DES暗号サービスプロバイダの作成
            DESCryptoServiceProvider cryptDES = new DESCryptoServiceProvider();
            //パスワードの作成
            byte[] byteArrayKey = System.Text.Encoding.UTF8.GetBytes(KEY);

            //暗号化・複合化に使用する鍵の長さにバイト配列を調整する
            cryptDES.Key = ResizeBytesArray(byteArrayKey, cryptDES.Key.Length);
            //暗号化・複合化に使用する初期化ベクタの長さにバイト配列を調整する
            cryptDES.IV = ResizeBytesArray(byteArrayKey, cryptDES.IV.Length);

            //MemoryStreamオブジェクトの作成
            MemoryStream msEncrypt = new MemoryStream();
            //DES暗号オブジェクトから暗号化オブジェクト作成
            ICryptoTransform encrypto = cryptDES.CreateEncryptor();
            //CryptStreamオブジェクトの作成
            CryptoStream csEncrypt = new CryptoStream(msEncrypt, encrypto, CryptoStreamMode.Write);
            //暗号化データの書き込み
            csEncrypt.Write(byteDataToEncrypt, 0, byteDataToEncrypt.Length);
            // FlushFinalBlock writes the final padded block, and it must run before
            // msEncrypt.ToArray(), or the last block would be missing from the result.
            csEncrypt.FlushFinalBlock();

            //暗号化されたデータを取得
            byte[] byteResult = msEncrypt.ToArray();
            //CryptStreamを閉じる
            csEncrypt.Close();
            //MemoryStreamを閉じる
            msEncrypt.Close();

            //暗号化されたデータをBase64エンコーディングして返す
            return Convert.ToBase64String(byteResult);
        }

        #endregion

        #region メソッド Decrypt

        /// <summary>
        /// 指定された暗号キーを複合し返す
        /// </summary>
        /// <param name="str">Base64エンコーディングされた暗号キー</param>
        /// <returns>複合化された暗号キー</returns>
        public string Decrypt(string str)
        {
            // Only the exact empty string returns early; a null input reaches
            // Convert.FromBase64String, throws, and ends with null from the catch.
            if (str == string.Empty)
            {
                return string.Empty;
            }
            //古いデータの場合はそのままを返す
            if (str == "LCLT" || str == "LCSE")
            {
                // These two values are returned as they are and never decoded.
                return str;
            }
            string resultString = string.Empty;
            // Invalid Base64, a wrong length or bad padding throws inside this block, and the
            // catch turns that into a null return, which differs from the empty-string result.
            try
            {
                //DES暗号サービスプロバイダの作成
                DESCryptoServiceProvider cryptDES = new DESCryptoServiceProvider();
                //パスワードをバイト配列で取得
                byte[] byteArrayKey = System.Text.Encoding.UTF8.GetBytes(KEY);

                //暗号化・複合化に使用する鍵の長さにバイト配列を調整する
                cryptDES.Key = ResizeBytesArray(byteArrayKey, cryptDES.Key.Length);
                //暗号化・複合化に使用する初期化ベクタの長さにバイト配列を調整する
                cryptDES.IV = ResizeBytesArray(byteArrayKey, cryptDES.IV.Length);

                //Base64でエンコードされたデータをバイト型配列に取得
                byte[] byteDataToDecrypt = Convert.FromBase64String(str);

                //バイト型配列からメモリストリームを作成
                MemoryStream msDecrypt = new MemoryStream(byteDataToDecrypt);
                //DES暗号オブジェクトから複合オブジェクトを作成
                ICryptoTransform decrypto = cryptDES.CreateDecryptor();
                //メモリストリームと複合化オブジェクトからCryptoStreamを作成
                CryptoStream csDecrypt = new CryptoStream(msDecrypt, decrypto, CryptoStreamMode.Read);
                //CryptStreamからデータを取り出すためのStreamReaderを作成
                StreamReader srCrypt = new StreamReader(csDecrypt, System.Text.Encoding.UTF8);

                //複合化されたデータを文字列で取得
                resultString = srCrypt.ReadToEnd();

                srCrypt.Close();
                csDecrypt.Close();
                msDecrypt.Close();
            }
            catch
            {
                return null;
            }
            return resultString;
        }

        #endregion


        #region ResizeBytesArray

        /// <summary> 
        /// 引数として与えられたバイト配列の長さを変更
        /// </summary> 
        /// <param name="bytes">長さを変更するbyte配列</param> 
        /// <param name="newSize">変更後の長さを指定</param> 
        /// <returns>変更後のbyte配列</returns> 
        private static byte[] ResizeBytesArray(byte[] bytes, int newSize)
        {
            // The new array starts zeroed, so a shorter input is padded with zeros up to newSize.
            byte[] newBytes = new byte[newSize];
            // bytesの長さがnewSizeの長さよりも小さくて足りない場合 
            if (bytes.Length <= newSize)
            {
                // Equal lengths also take this branch and are copied straight across.
                for (int i = 0; i < bytes.Length; i++) newBytes[i] = bytes[i];
            }
            // bytesの長さがnewSizeの長さよりも大きくて収まらない場合 
            else
            {
                // A longer input wraps around and XORs its extra bytes onto the start; e.g. ten
                // bytes into eight copies bytes 0 to 7, then XORs byte 8 into position 0 and byte
                // 9 into position 1.
                int j = 0;
                for (int i = 0; i < bytes.Length; i++)
                {
                    // Xor演算で"一つのbyte配列"にまとめる 
                    newBytes[j++] ^= bytes[i];
                    if (j >= newBytes.Length) j = 0;
                }
            }
            return newBytes;
        }
        #endregion


        #region Certificate

        /// <summary>
        /// パスワードチェック
        /// </summary>
        /// <param name="pass">入力パスワード</param>
        /// <param name="encryptPass">暗号キー</param>
        /// <returns>パスワードの正否</returns>
        internal bool Certificate(string pass, string encryptPass)
        {
            //Base64でエンコードされたパスワードを複合化して比較している
            if (pass == Decrypt(encryptPass))
            {
                // The comparison is ordinal on the decrypted text, and a failed decryption gives
                // null, which no non-null password matches.
                return true;
            }
            return false;

        }

        #endregion




    }
}
