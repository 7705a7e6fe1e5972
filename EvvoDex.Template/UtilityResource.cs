using System.Windows.Forms;

using EvvoDex.Template.Properties;

namespace EvvoDex.Template
{
    /// <summary>
    /// 製品（エディション）ごとに変わるリソースを返します。
    /// </summary>
    public static class UtilityResource
    {
        /// <summary>
        /// フォームのアイコンを製品のアイコンにします。
        /// </summary>
        /// <param name="form">フォーム</param>
        public static void SetIcon(Form form)
        {
            // A null form is ignored, so callers may pass a form that has not been created yet.
            if (form == null)
            {
                return;
            }
            // Every product type not listed below, including any added later, gets the label SE
            // icon.
            switch (Program.pType)
            {
                case PRODUCT_TYPE.LABEL_CREATE_LITE:
                    form.Icon = Resources.LabelCreate_Lite;
                    break;
                case PRODUCT_TYPE.CARD_SE:
                    form.Icon = Resources.ImageCreate_SE;
                    break;
                case PRODUCT_TYPE.CARD_LITE:
                    form.Icon = Resources.ImageCreate_Lite;
                    break;
                default:
                    form.Icon = Resources.LabelCreate_SE;
                    break;
            }
        }

        /// <summary>
        /// 製品名を返します。
        /// </summary>
        public static string GetProductName()
        {
            // The cases must match SetIcon, so that the product name and the icon always name the
            // same edition.
            switch (Program.pType)
            {
                case PRODUCT_TYPE.LABEL_CREATE_LITE:
                    return Resources.ProductName_LITE;
                case PRODUCT_TYPE.CARD_SE:
                    return Resources.ProductName_Card_SE;
                case PRODUCT_TYPE.CARD_LITE:
                    return Resources.ProductName_Card_LITE;
                default:
                    return Resources.ProductName_SE;
            }
        }

        /// <summary>
        /// 製品のレジストリキー（HKEY_LOCAL_MACHINE からの相対パス）を返します。
        /// </summary>
        public static string GetRegKey()
        {
            // Each edition reads its own key, because the last part is the product name, as in
            // SOFTWARE\<company>\<product name>.
            return @"SOFTWARE\" + Resources.CompanyName + @"\" + GetProductName();
        }
    }
}
