/*
 * Adds to the partial form an empty static constructor and two private enums: database open types
 * NEW and RELOAD, and columns ID, Pass and Authority.
 */
using System.Windows.Forms;
using EvvoDex.Core;
using EvvoDex.Core.Drawing;
using EvvoDex.Library.Controls;
using DBAccess;

namespace EvvoDex.Template.Database
{
    /// <summary>
    /// ImageFrameWindow の概要の説明です。
    /// </summary>
    public partial class ImageFrameWindow : System.Windows.Forms.Form
    {
        static ImageFrameWindow()
        {
        }

        private enum DB_OPEN_TYPE
        {
            NEW,
            RELOAD
        }

        private enum UsersMDBColumn
        {
            ID,
            Pass,
            Authority
        }
    }
}
