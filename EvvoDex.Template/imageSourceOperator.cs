/*
 * Produces print and display variants of stored image bytes, detects their format, re-encodes them
 * as BMP, and deflate-compresses or decompresses byte arrays. CreateThumbnail resolves the file
 * type, skips formats listed in thumbnailNonSupport, then calls Thumbnail twice: first with
 * UpperLimit to build PrintImage from AppBaseImage, then with Thumbnail on that result to build
 * ThumbImage. BmpConverter decodes the bytes, takes a Bitmap copy and a quality parameter from
 * GetImageEncParam and the BMP encoder from GetImageCodecInfo, and disposes all of them before
 * returning. WMFImageOperation renders a metafile file to BMP bytes and feeds them through
 * BmpConverter. Size limits and the ratio are read from UserSettings.Current on every call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using System.Windows.Forms;
using System.Diagnostics;
using QRMAKERADLib;
using EvvoDex.Template.Common;
using EvvoDex.Core.Parts.CFTBarcode;
using System.Drawing.Imaging;

namespace EvvoDex.Template
{
    /// <summary>
    /// 画像ソースのオペレーション
    /// </summary>
    public static class ImageSourceOperator
    {
        /// <summary>
        /// Selects how Thumbnail derives its reduction rate: UpperLimit scales by byte size
        /// relative to UserSettings.Current.UpperLimite, while Thumbnail uses
        /// UserSettings.Current.ThumbnailRatio as a fixed divisor.
        /// </summary>
        private enum CompressTarget
        {
            /// <summary>上限のみ</summary>
            UpperLimit = 0,
            /// <summary>サムネイルを作成</summary>
            Thumbnail = 1
        }

        /// <summary>
        /// Maps a decoded image's RawFormat to the upper-case type names used by
        /// thumbnailNonSupport and bmpConvUnnecessary. Lookup depends on ImageFormat equality,
        /// which compares the format Guid rather than the object instance.
        /// </summary>
        private static Dictionary<ImageFormat, string> fileFormatDic = new Dictionary<ImageFormat, string>()
        {
              { ImageFormat.Bmp, "BMP" },
              { ImageFormat.Jpeg, "JPEG" },
              { ImageFormat.Png, "PNG" },
              { ImageFormat.Tiff, "TIFF" },
              { ImageFormat.Gif, "GIF" },
              { ImageFormat.Icon, "ICO" },
              { ImageFormat.Wmf, "WMF" },
              { ImageFormat.Emf, "EMF" },
        };

        /// <summary>
        /// サムネイルが非対応のイメージ
        /// </summary>
        private static List<string> thumbnailNonSupport = new List<string>()
        {
            "ICO",
            "WMF",
            "EMF",
            string.Empty, //新規登録時のファイルタイプ初期化
        };

        /// <summary>
        /// ビットマップ変換非対応のイメージ
        /// </summary>
        private static List<string> bmpConvUnnecessary = new List<string>()
        {
            "BMP",
            "ICO",
            "WMF",
            "EMF",
            "PNG",
            "GIF",
            "TIFF",
            string.Empty,
        };

        /// <summary>
        /// 縮小時クオリティ
        /// </summary>
        public static ThumbnailQuality imageQuality = ThumbnailQuality.Default;

        public static bool memErrorMsg = true;

        /// <summary>
        /// Decodes the bytes only to read RawFormat. For example, PNG bytes give "PNG". Null, empty
        /// or undecodable input gives an empty string.
        /// </summary>
        public static string GetFileType(byte[] imageData)
        {
            if (imageData == null || imageData.Length == 0)
            {
                return string.Empty;
            }

            System.Drawing.ImageConverter converter = new System.Drawing.ImageConverter();
            System.Drawing.Image image = null;
            try
            {
                // The decoded image is disposed before this method returns.
                image = (System.Drawing.Image)converter.ConvertFrom(imageData);
            }
            catch
            {
                return string.Empty;
            }

            string fileType = string.Empty;
            if (image.RawFormat != null)
            {
                try
                {
                    // When the format is not a key, TryGetValue writes default(string), which is
                    // null, into fileType. An unmapped format therefore returns null rather than
                    // empty, and CreateThumbnail handles a null FileType by falling back to
                    // AppShareCommand.fileType.
                    fileFormatDic.TryGetValue(image.RawFormat, out fileType);
                }
                catch
                { }
            }
            image.Dispose();
            return fileType;
        }

        /// <summary>
        /// 印刷イメージ、表示イメージを作成する
        /// </summary>
        /// <remarks>strInfo.PrintImageが非圧縮済みのイメージになる。ThumbImageは圧縮済みのイメージ。</remarks>
        public static bool CreateThumbnail(ref ImageSourceParam strInfo)
        {
            // Returns true only when both PrintImage and ThumbImage end up non-empty. Example with
            // UpperLimite 1,000,000 and LowerLimite 200,000: a 3,000,000-byte base is reduced for
            // PrintImage, and that result is reduced again for ThumbImage. A 150,000-byte base is
            // copied by reference into both outputs.
            if (strInfo.AppBaseImage == null) // 元データ
            {
                return false;
            }
            if (strInfo.FileType == null) //サムネイル非対応のイメージファイルが判別できなかった時
            {
                // Needed because the support check below calls ToUpper on FileType and would throw
                // on null.
                strInfo.FileType = AppShareCommand.fileType;
            }

            //サムネイル非対応のイメージ
            if (!CheckSupportThumbnail(strInfo.FileType.ToUpper()))
            {
                // ICO, WMF, EMF and an empty type skip all resizing. All three fields then point
                // to the same array, so changing one array's contents changes what the others see.
                strInfo.PrintImage = strInfo.ThumbImage = strInfo.AppBaseImage;
                return true;
            }

            // 大きなイメージを縮小する
            //元データの上限サイズを超えた時、印刷用データを作成する。
            if (strInfo.AppBaseImage.Length > UserSettings.Current.UpperLimite)
            {
                // 印刷用のサムネイルを作成する
                strInfo.PrintImage = Thumbnail(strInfo.AppBaseImage, CompressTarget.UpperLimit);
            }
            else
            {
                // 要求サイズより小さかったらそのまま入れる
                strInfo.PrintImage = strInfo.AppBaseImage;
            }

            // Thumbnail returns its input when decoding or resizing fails, so this check only
            // rejects a null or empty result.
            if (strInfo.PrintImage == null || strInfo.PrintImage.Length == 0)
            { //縮小失敗
                return false;
            }

            // 元データのサイズが下限値を超えている時、もう一度縮小する。
            if (strInfo.AppBaseImage.Length > UserSettings.Current.LowerLimite)
            {
                // 表示用のサムネイルを作成する
                strInfo.ThumbImage = Thumbnail(strInfo.PrintImage, CompressTarget.Thumbnail);
            }
            else
            {
                // The LowerLimite test uses the original AppBaseImage length, not the already
                // reduced PrintImage length. Below the limit, ThumbImage is the same array as
                // PrintImage.
                strInfo.ThumbImage = strInfo.PrintImage;
            }

            // Same guard as for PrintImage: a null or empty display image makes the whole
            // operation report failure.
            if (strInfo.ThumbImage == null || strInfo.ThumbImage.Length == 0)
            { //縮小失敗
                return false;
            }

            return true;
        }

        /// <summary>
        /// 画像データを受け取り、それをBMPへ変換する
        /// </summary>
        /// <param name="imageData">変換元 バイナリイメージ</param>
        /// <returns>変換結果 バイナリイメージ</returns>
        public static byte[] BmpConverter(byte[] imageData)
        {
            // Declared outside the outer try so the finally block can dispose the decoded image on
            // every path, including the early null return.
            System.Drawing.Image image = null;
            System.Drawing.ImageConverter converter = null;
            try
            {
                converter = new System.Drawing.ImageConverter();

                // BMP作成アーギュメント

                System.Drawing.Bitmap bmp = null;
                System.Drawing.Imaging.EncoderParameters encParams;
                System.Drawing.Imaging.ImageCodecInfo encoder;

                try
                {   //イメージをオブジェクトに変換する。
                    // Null or empty input returns null instead of throwing. The outer finally
                    // still runs, with nothing to dispose.
                    if (imageData != null && imageData.Length != 0)
                    {
                        image = (System.Drawing.Image)converter.ConvertFrom(imageData);
                    }
                    else
                    {
                        return null;//nullを返す
                    }
                }
                catch (Exception ex)
                {
                    CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "DataFrameProperty::image.Convert() Error!!! {0}", ex.Message);
                    // This exception, and those thrown at the other inner catch points, are caught
                    // again by the outer catch and rethrown with ImSourceErrorCode.UnKnown.
                    // Callers therefore see UnKnown for every failure in this method.
                    throw new ImageOperationException(ImSourceErrorCode.Error_ImageChange);
                }

                // A successful ConvertFrom that produced no image is reported as a making error.
                if (image == null)
                {
                    CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "DataFrameProperty::bmp.Save() Error!!! {0}", "image is null!!!");
                    throw new ImageOperationException(ImSourceErrorCode.Error_ImageMaking);
                }

                // BMPイメージに変換するパラメータを取得
                GetImageEncParam(image, out bmp, out encoder, out encParams);

                #region BMPデータ作成

                // ＢＭＰへ変換
                encoder = GetImageCodecInfo(string.Empty, encoder);
                // The encoder comes from GetImageCodecInfo with an empty path, which always
                // resolves to the BMP encoder when one is installed. The quality parameter from
                // GetImageEncParam is passed along with it.
                try
                {
                    using (System.IO.MemoryStream memorystream = new System.IO.MemoryStream())
                    {
                        bmp.Save(memorystream, encoder, encParams);
                        // ToArray copies the buffer, so the returned array stays valid after the
                        // using block disposes the stream.
                        return memorystream.ToArray();
                    }
                }
                catch (Exception ex)
                {
                    CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "DataFrameProperty::bmp.Save() Error!!! {0}", ex.Message);
                    throw new ImageOperationException(ImSourceErrorCode.Error_ImageSave);
                }
                finally
                {
                    // bmp and encParams were created by GetImageEncParam and are owned by this
                    // method. They are released here whether Save succeeded or threw.
                    bmp.Dispose();
                    encParams.Dispose();
                }
                #endregion
            }
            catch (Exception ex)
            {
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "DataFrameProperty::outputFileButton_Click() Error!!! {0}", ex.Message);
                throw new ImageOperationException(ImSourceErrorCode.UnKnown);
            }
            finally
            {
                if (image != null)
                {
                    // The decoded source image is released after the Bitmap copy has been used or
                    // discarded.
                    image.Dispose();
                }
            }

        }

        /// <summary>
        /// BMPイメージに変換するパラメータを取得
        /// </summary>
        public static void GetImageEncParam(System.Drawing.Image img, out System.Drawing.Bitmap bmp, out System.Drawing.Imaging.ImageCodecInfo encoder, out System.Drawing.Imaging.EncoderParameters encParams)
        {
            #region　パラメータの取得

            // オブジェクトをBitmapに変換
            bmp = new System.Drawing.Bitmap(img);

            // アーギュメントを取得
            // Encoder: None
            // Param: Quality
            // Value: 100

            // 再作成アーギュメント
            int qualityValue = 100;

            // Builds a single-entry parameter set with Quality 100, and returns encoder as null so
            // the caller must resolve it, as BmpConverter does through GetImageCodecInfo. The
            // caller must dispose both bmp, which is a new Bitmap copy of img, and encParams.
            System.Drawing.Imaging.EncoderParameter encParam = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality, qualityValue);
            encoder = null;
            encParams = new System.Drawing.Imaging.EncoderParameters(1);
            encParams.Param[0] = encParam;

            #endregion
        }

        /// <summary>
        /// BMP変換可能か判定する
        /// </summary>
        /// <param name="type">イメージのタイプ</param>
        /// <returns>変換可能ならTrue、非対応ならFalse</returns>
        public static bool BmpConvertPossible(string type)
        {
            // Matching is exact and case-sensitive against bmpConvUnnecessary. For example, "JPEG"
            // or any unlisted name returns true, while "PNG" or an empty string returns false.
            if (bmpConvUnnecessary.Contains(type))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// サムネイル作成対応フォーマットか判定する
        /// </summary>
        private static bool CheckSupportThumbnail(string type)
        {
            // The caller upper-cases the type before this check. The empty-string entry makes an
            // undetermined type count as unsupported.
            if (thumbnailNonSupport.Contains(type))
            {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// 画像を作成可能なサイズにする
        /// </summary>
        /// <param name="imageData">変換元のバイナリイメージ</param>
        /// <param name="target">変換先ターゲット</param>
        /// <returns>変換結果のバイナリイメージ</returns>
        private static byte[] Thumbnail(byte[] imageData, CompressTarget target)
        {
            // Both images are declared outside the try so the finally block can dispose them after
            // the early return, the normal return, or a failure.
            System.Drawing.Image image = null;
            System.Drawing.Image thumb = null;
            try
            {
                // バイナリをイメージに変換
                System.Drawing.ImageConverter converter = new System.Drawing.ImageConverter();
                // A decode failure here, or any later failure, falls through to the catch, which
                // hands back the unchanged input.
                image = (System.Drawing.Image)converter.ConvertFrom(imageData);

                // 縮小レート
                double rate = 1;

                if (target == CompressTarget.UpperLimit)
                {
                    // The byte-size ratio divides each dimension. For example, 3,000,000 bytes
                    // with a limit of 1,000,000 gives rate 3.0, so a 4000x3000 image becomes
                    // 1333x1000 and the pixel count drops by about nine times.
                    rate = (double)imageData.Length / UserSettings.Current.UpperLimite;
                    // Empty input or a non-positive limit would give a non-positive divisor, so
                    // the rate resets to 1, which then returns the input unchanged.
                    if (rate <= 0)
                    {
                        rate = 1;
                    }
                }
                else if (target == CompressTarget.Thumbnail)
                {
                    // The ratio is used directly as the divisor. For example, 4 turns a 1333x1000
                    // print image into 333x250.
                    rate = UserSettings.Current.ThumbnailRatio;
                }

                double width = image.Width / rate; //サムネイルのサイスで作成する
                double height = image.Height / rate;

                // A rate of 1 or less needs no reduction, so the same array is returned without
                // re-encoding.
                if (rate <= 1)
                {
                    return imageData; //それ以上縮小する必要はない
                }

                // The (int) casts truncate the fractional sizes. The abort callback always returns
                // false, so generation is never cancelled.
                thumb =
                    image.GetThumbnailImage(
                        (int)width,
                        (int)height,
                       new System.Drawing.Image.GetThumbnailImageAbort(() => false),
                        IntPtr.Zero); // サムネイル作成

                // バイナリ化
                System.Drawing.ImageConverter bmpConverter = new System.Drawing.ImageConverter();
                // Converting back to bytes lets the caller store the thumbnail the same way as the
                // source data.
                return (byte[])bmpConverter.ConvertTo(thumb, typeof(byte[]));
            }
            catch
            {
                // Any exception yields the original bytes. A failed reduction is therefore
                // indistinguishable from an image that did not need reducing.
                return imageData;
            }
            finally
            {
                if (image != null)
                {
                    image.Dispose();
                }
                if (thumb != null)
                {
                    thumb.Dispose();
                }
            }
        }

        /// <summary>
        /// 圧縮する
        /// </summary>
        private static bool Compress(ref byte[] orgImage)
        {
            // The compressed output accumulates in this stream, which outlives the DeflateStream
            // because that stream is opened with leaveOpen true.
            System.IO.MemoryStream stream = new System.IO.MemoryStream();

            // 圧縮
            System.IO.Compression.DeflateStream compressed = null;
            try
            {
                // leaveOpen true keeps the MemoryStream usable after the DeflateStream is closed.
                // Closing it in the finally block flushes the final deflate block, and that must
                // happen before ToArray reads the stream.
                compressed = new System.IO.Compression.DeflateStream(stream, System.IO.Compression.CompressionMode.Compress, true);

                if (compressed != null)
                {
                    compressed.Write(orgImage, 0, orgImage.Length);
                }
            }
            catch
            {
                // A write failure returns false and leaves orgImage untouched.
                return false;
            }
            finally
            {
                if (compressed != null)
                {
                    compressed.Close();
                    compressed.Dispose();
                }
            }

            // データ書き出し
            byte[] buff = null;
            try
            {
                if (stream != null
                    && stream.Length != 0)
                {
                    buff = stream.ToArray();
                }
            }
            catch
            { }
            finally
            {
                stream.Close();
                stream.Dispose();

                // orgImage is replaced even when buff stayed null, for example because the stream
                // was empty, and the method still returns true.
                orgImage = buff;
            }

            return true;
        }

        /// <summary>
        /// 縮小したバイナリを解凍して、元のイメージにする
        /// <param name="thumbImage">解凍するサムネイルイメージ</param>
        /// </summary>
        public static bool DeCompress(ref byte[] thumbImage)
        {
            // Null input returns false before any stream is created.
            System.IO.MemoryStream stream = null;
            if (thumbImage != null)
            {
                stream = new System.IO.MemoryStream(thumbImage);
            }

            if (stream == null)
            {
                return false;
            }

            // 解凍
            System.IO.Compression.DeflateStream compresed = null;
            try
            {
                // Without leaveOpen, closing the DeflateStream also closes this input stream, so
                // the later explicit close is redundant but harmless.
                compresed = new System.IO.Compression.DeflateStream(stream, System.IO.Compression.CompressionMode.Decompress);
            }
            catch
            {
                return false;
            }

            if (compresed == null)
            {
                return false;
            }

            System.IO.MemoryStream compStream = new System.IO.MemoryStream();
            try
            {
                // Reads one byte at a time until ReadByte returns -1 at the end of the deflate
                // data.
                while (true)
                {
                    int readData = compresed.ReadByte();

                    if (readData == -1)
                    {
                        break;
                    }

                    compStream.WriteByte((byte)readData);
                }
            }
            catch
            {
                // Corrupt or non-deflate data throws while reading, which returns false and leaves
                // thumbImage unchanged. The finally block still closes both streams.
                return false;
            }
            finally
            {
                if (compresed != null)
                {
                    compresed.Close();
                    compresed.Dispose();
                }

                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                }
            }

            // Data that decompresses to zero bytes counts as failure.
            if (compStream == null || compStream.Length == 0)
            {
                return false;
            }

            // データ書き出し
            byte[] buff = null;
            try
            {
                buff = compStream.ToArray();
            }
            catch
            { }
            finally
            {
                compStream.Close();
                compStream.Dispose();

                // thumbImage is overwritten only when ToArray succeeded, so a copy failure keeps
                // the compressed input but the method still returns true.
                if (buff != null)
                {
                    thumbImage = buff;
                }
            }

            return true;
        }

        /// <summary>
        /// イメージ用エンコードパラメータ (コーデックの取得)
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <param name="codec">コーデック</param>
        /// <returns>コーデック</returns>
        public static ImageCodecInfo GetImageCodecInfo(string path, ImageCodecInfo codec)
        {
            // Scans the installed encoders for the BMP format Guid. The path test selects the same
            // Guid as the default, so the result is the BMP encoder whatever path is passed, and
            // the incoming codec is returned only when no BMP encoder exists.
            System.Drawing.Imaging.ImageCodecInfo[] codecs = System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders();

            // BMPのエンコーダ情報を取得
            Guid encode = System.Drawing.Imaging.ImageFormat.Bmp.Guid;
            if (path != string.Empty
                && System.IO.Path.GetExtension(path).ToUpper().Equals(".BMP"))
            {
                encode = System.Drawing.Imaging.ImageFormat.Bmp.Guid;
            }

            foreach (System.Drawing.Imaging.ImageCodecInfo ici in codecs)
            {
                if (ici.FormatID == encode)
                {
                    codec = ici;
                    break;
                }
            }

            return codec;
        }

        /// <summary>
        /// WMFイメージの対応
        /// </summary>
        /// <param name="pathName">ファイルパス</param>
        /// <param name="bmpData">出力データ</param>
        /// <param name="strThumb">出力データ</param>
        /// <param name="org">出力データ</param>
        public static void WMFImageOperation(string pathName, ref byte[] bmpData, ref ImageSourceParam strThumb, ref byte[] org)
        {
            // Declared outside the try so the finally block can release the metafile even when
            // loading or conversion fails.
            System.Drawing.Imaging.Metafile metaFile = null;

            try
            {
                // Any failure from here on, such as a missing or unreadable file, is swallowed by
                // the outer catch and the method returns silently. Any ref arguments assigned
                // before the failure keep their new values.
                metaFile = new System.Drawing.Imaging.Metafile(pathName);

                System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
                // Rasterises the metafile through the BMP encoder. The resulting bytes go to org
                // as the registered source data.
                metaFile.Save(memoryStream, ImageFormat.Bmp);
                org = memoryStream.ToArray();

                try
                {
                    // BmpConverter failures are ignored. bmpData then keeps whatever the caller
                    // passed in, and that value is still assigned to AppBaseImage below.
                    bmpData = BmpConverter(org);
                }
                catch (ImageOperationException)
                {
                }

                // WMFは画像変換が使えないのでアプリに登録されているイメージをそのまま入れる
                strThumb.AppBaseImage = bmpData;
            }
            catch
            {
                return;
            }
            finally
            {
                if (metaFile != null)
                {
                    metaFile.Clone();
                    // Releases the metafile's native resources on both success and failure.
                    metaFile.Dispose();
                }
            }
        }
    }
}
