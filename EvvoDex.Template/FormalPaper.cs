/*
 * Holds one paper size and its margins as plain fields, which the constructor copies from a Paper
 * object. The unit is always set to Pixel, and the Edgeless setting is turned into a numeric
 * micromargin code.
 */
using EvvoDex.Core.Common;
using EvvoDex.Template.Common;
using EvvoDex.Template.Documents;

namespace EvvoDex.Template
{
    /// <summary>
    /// p쐬pXâݒ
    /// </summary>
    public struct FormalPaper
    {
        public string name;

        public UnitType unit;

        public double width;

        public double height;

        public double topmargin;

        public double bottommargin;

        public double rightmargin;

        public double leftmargin;

        public int id;

        public uint micromargin;

        /// <summary>
        /// WÍpNX
        /// </summary>
        /// <param name="_systemPaper"></param>
        /// <param name="pid"></param>
        public FormalPaper(Paper _systemPaper, int pid)
        {
            //pX̖O͐iXig
            this.name = _systemPaper.ProductName;
            //P͖ʒuŌŒʒu
            this.unit = UnitType.Pixel;
            this.width = _systemPaper.SheetWidth;
            this.height = _systemPaper.SheetLength;

            //ʎ擾̏ꍇ͈̈
            this.leftmargin = _systemPaper.Margins[0];
            // The Margins array is read in left, top, right, bottom order, so it must have at
            // least four entries.
            this.topmargin = _systemPaper.Margins[1];
            this.rightmargin = _systemPaper.Margins[2];
            this.bottommargin = _systemPaper.Margins[3];

            // Edgeless NO maps to 0 and YES maps to 1, while any other value falls through to 2.
            if (_systemPaper.Edgeless == EDGELESS.PAPER_EDGELESS_NO) // sΈh
            {
                this.micromargin = 0; // sΈh
            }
            else if (_systemPaper.Edgeless == EDGELESS.PAPER_EDGELESS_YES) // }CNXi̋Ȃjh
            {
                this.micromargin = 1; // }CNXi̋Ȃjh
            }
            else // }CNX (1mm)h
            { 
                this.micromargin = 2; // }CNX (1mm)h
            }

            //pXʂ̐ݒ
            this.id = pid;
        }

        /// <summary>
        /// Read-only access to the public name field, which the constructor fills with the paper's
        /// ProductName.
        /// </summary>
        public string Name
        {
            get { return this.name; }
        }
    }
}
