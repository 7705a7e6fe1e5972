/*
 * Holds the settings of one barcode drawing part and checks each value as it is set. Whenever the
 * barcode is measured, tested or drawn, it hands the whole set to the QRmakerAd ActiveX control
 * returned by QRmakerAdManager. Copy, the copy constructor and the serialization constructor
 * replay stored values through the public setters, so the same range checks run on every path in.
 * SetQrMakerParamater must run before any read of the control's output; Render, DefaultSize and
 * CanDraw each call it first, then read MakeStatus, the image size or an image. All three
 * constructors check the BarcodeAd license flag before anything else and throw when it is off.
 */
using System;
using System.Linq;

using QRMAKERADLib;

using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;

namespace EvvoDex.Library.Barcode
{
    /// <summary>
    /// Serialized through GetObjectData and the protected (info, context) constructor. The field
    /// initializers below are the defaults for a new part, and also for every setting when the
    /// stream's version is below 1.0.
    /// </summary>
    [Serializable()]
    public class BarcodeAd : PartsBase
    {
        /// <summary>
        /// Runs in every constructor, so no instance can exist while the BarcodeAd license flag is
        /// false, whether new, cloned or deserialized. The NotSupportedException reaches whoever
        /// asked for the instance.
        /// </summary>
        private void checkProtectState()
        {
            if (!ProtectKeys.License.BarcodeAd) {
                throw new NotSupportedException("This feature has not been released for protection.");
            }
        }

        private short _barChrGap = 1;
        /// <summary>
        /// Bar height is kept in CellUnit units, not in the part's Unit. A CellUnit change rescales
        /// it, and SetQrMakerParamater converts it to whole pixels.
        /// </summary>
        private double _barHeight = 15;
        /// <summary>
        /// CellPitch is counted in steps of 1/CellPitchRes of the printer resolution that
        /// SetQrMakerParamater sends as the control's CellUnit. With the defaults, 24/1200 = 0.02,
        /// so printing at 600 gives a pitch of 12.
        /// </summary>
        private int _cellPitchRes = 1200;
        private double _cellPitch = 24;
        private enumCodeType _codeType;
        private enumOnOff _chkDigit = enumOnOff.enumYes;
        private enumChrDisplay _chrDisplay = enumChrDisplay.enumBarcode;
        private enumCompositeModel _compositeModel = enumCompositeModel.enumCompoNo;
        private short _divQZone = 3;
        private short _divide1 = 1;
        private short _divide2 = 1;
        private enumDmxModel _dmxModel = enumDmxModel.enumDMXECC0;
        private enumEccLevel _eccLevel = enumEccLevel.enumLevelAUTO;
        private System.Drawing.Color _foreBColor = System.Drawing.Color.Black;
        private System.Drawing.Color _foreWColor = System.Drawing.Color.White;
        /// <summary>
        /// Text form of the input data. It is never null, because the InputData setter throws on
        /// null.
        /// </summary>
        private string _inputData = string.Empty;
        private enumMaxiCodeMode _maxiCodeMode = enumMaxiCodeMode.enumModeStructSapend;
        private short _mbcsID = 932;
        private enumModelNo _modelNo = enumModelNo.enumModelSymbol;
        private float _nwRatio = 2.5f;
        private enumOptCODE128 _optCODE128 = enumOptCODE128.enumOptCODE128AUTO;
        private enumPDF417HWratio _pDF417HWratio = enumPDF417HWratio.enumHW20;
        private enumPDF417Model _pDF417Model = enumPDF417Model.enumModel1;
        private short _pDF417XYratio = 4;
        private short _quietZone = 5;
        private short _rssExpColumn = 4;
        private short _rssHeight = 33;
        private enumRSSModel _rssModel = enumRSSModel.enumRssOmni;
        /// <summary>
        /// Starts as the shared system default font. Copies and clones take Font.Clone(), so each
        /// part owns its own Font instance.
        /// </summary>
        private System.Drawing.Font _font = System.Drawing.SystemFonts.DefaultFont;

        /// <summary>
        /// Keeps every field default above; only the license check runs.
        /// </summary>
        public BarcodeAd()
        {
            checkProtectState();
        }

        /// <summary>
        /// PartsBase copies its own state first, because a base constructor always runs before the
        /// derived body. The license check then runs, and every setting is replayed through its
        /// setter.
        /// </summary>
        protected BarcodeAd(BarcodeAd source)
            : base(source)
        {
            checkProtectState();
            this.AutoRedraw = source.AutoRedraw;
            this.BarChrGap = source.BarChrGap;
            // CellUnit is assigned before BarHeight because the CellUnit setter rescales whatever
            // bar height is stored at that moment. In the other order, the height just copied
            // would be converted a second time.
            this.CellUnit = source.CellUnit;
            this.BarHeight = source.BarHeight;
            this.CellAdjust = source.CellAdjust;
            this.CellPitchRes = source.CellPitchRes;
            this.CellPitch = source.CellPitch;
            this.ChkDigit = source.ChkDigit;
            this.ChrDisplay = source.ChrDisplay;
            this.CodeType = source.CodeType;
            this.CompositeModel = source.CompositeModel;
            this.DivDraw = source.DivDraw;
            this.DivQZone = source.DivQZone;
            this.Divide2 = source.Divide2;
            this.Divide1 = source.Divide1;
            this.DmxModel = source.DmxModel;
            this.EccLevel = source.EccLevel;
            this.ForeBColor = source.ForeBColor;
            this.ForeWColor = source.ForeWColor;
            this.GapAdjust = source.GapAdjust;
            // All three input forms are assigned in order, and each setter records itself as the
            // active input form. The source's active input form is then restored, so the copy
            // encodes the same data. Divide2 is copied before Divide1, so Divide1 is
            // checked against the new upper bound.
            this.InputData = source.InputData;
            this.InputDataA = source.InputDataA;
            this.InputDataB = source.InputDataB;
            this._inputDataType = source._inputDataType;
            this.MaxiCodeMode = source.MaxiCodeMode;
            this.MbcsID = source.MbcsID;
            this.Mirror = source.Mirror;
            this.ModelNo = source.ModelNo;
            this.NwRatio = source.NwRatio;
            this.OptEANUPC = source.OptEANUPC;
            this.OptITF = source.OptITF;
            this.OptSTF = source.OptSTF;
            this.OptCODE128 = source.OptCODE128;
            this.OptPLESSEY = source.OptPLESSEY;
            this.PDF417Column = source.PDF417Column;
            this.PDF417Ecc = source.PDF417Ecc;
            this.PDF417HWratio = source.PDF417HWratio;
            this.PDF417Model = source.PDF417Model;
            this.PDF417Row = source.PDF417Row;
            this.PDF417XYratio = source.PDF417XYratio;
            this.QRversion = source.QRversion;
            this.QuietZone = source.QuietZone;
            this.Rotate = source.Rotate;
            this.RssExpColumn = source.RssExpColumn;
            this.RssHeight = source.RssHeight;
            this.RssModel = source.RssModel;
            this.ThrowError = source.ThrowError;
            // Cloned so that the two parts never share one Font object.
            this.Font = (System.Drawing.Font)source.Font.Clone();
        }

        /// <summary>
        /// Builds the clone through the copy constructor, so the license check and every setter
        /// check apply to it as well.
        /// </summary>
        public override PartsBase Clone()
        {
            return new BarcodeAd(this);
        }

        /// <summary>
        /// Overwrites this part's settings from another BarcodeAd. A null sender, or one that is
        /// not a BarcodeAd, throws InvalidCastException before anything changes.
        /// </summary>
        public override void Copy(object sender)
        {
            BarcodeAd obj = sender as BarcodeAd;
            if (obj == null) {
                throw new System.InvalidCastException();
            }

            // Each setter below opens and closes its own BeginUpdate/EndUpdate(true). All of them
            // run inside this outer update, which is closed with EndUpdate(false).
            this.BeginUpdate();

            base.Copy(obj);

            this.AutoRedraw = obj.AutoRedraw;
            this.BarChrGap = obj.BarChrGap;
            // CellUnit goes before BarHeight, as in the copy constructor, so the copied height is
            // not rescaled afterwards.
            this.CellUnit = obj.CellUnit;
            this.BarHeight = obj.BarHeight;
            this.CellAdjust = obj.CellAdjust;
            this.CellPitchRes = obj.CellPitchRes;
            this.CellPitch = obj.CellPitch;
            this.ChkDigit = obj.ChkDigit;
            this.ChrDisplay = obj.ChrDisplay;
            this.CodeType = obj.CodeType;
            this.CompositeModel = obj.CompositeModel;
            this.DivDraw = obj.DivDraw;
            this.DivQZone = obj.DivQZone;
            this.Divide2 = obj.Divide2;
            this.Divide1 = obj.Divide1;
            this.DmxModel = obj.DmxModel;
            this.EccLevel = obj.EccLevel;
            this.ForeBColor = obj.ForeBColor;
            this.ForeWColor = obj.ForeWColor;
            this.GapAdjust = obj.GapAdjust;
            // The InputDataA and InputDataB setters ignore null, so a null array in obj leaves
            // this part's own array in place. The active input form is then copied directly from
            // obj's field, not from the last setter that ran.
            this.InputData = obj.InputData;
            this.InputDataA = obj.InputDataA;
            this.InputDataB = obj.InputDataB;
            this._inputDataType = obj._inputDataType;
            this.MaxiCodeMode = obj.MaxiCodeMode;
            this.MbcsID = obj.MbcsID;
            this.Mirror = obj.Mirror;
            this.ModelNo = obj.ModelNo;
            this.NwRatio = obj.NwRatio;
            this.OptEANUPC = obj.OptEANUPC;
            this.OptITF = obj.OptITF;
            this.OptSTF = obj.OptSTF;
            this.OptCODE128 = obj.OptCODE128;
            this.OptPLESSEY = obj.OptPLESSEY;
            this.PDF417Column = obj.PDF417Column;
            this.PDF417Ecc = obj.PDF417Ecc;
            this.PDF417HWratio = obj.PDF417HWratio;
            this.PDF417Model = obj.PDF417Model;
            this.PDF417Row = obj.PDF417Row;
            this.PDF417XYratio = obj.PDF417XYratio;
            this.QRversion = obj.QRversion;
            this.QuietZone = obj.QuietZone;
            this.Rotate = obj.Rotate;
            this.RssExpColumn = obj.RssExpColumn;
            this.RssHeight = obj.RssHeight;
            this.RssModel = obj.RssModel;
            this.ThrowError = obj.ThrowError;
            this.Font = (System.Drawing.Font)obj.Font.Clone();

            this.EndUpdate(false);
        }

        /// <summary>
        /// Format version written as BarcodeAd_Version; the expression 1, 00 is simply version 1.0.
        /// </summary>
        public Version CurrentVersion
        {
            get { return new Version(1, 00); }
        }

        /// <summary>
        /// Restores a part written by GetObjectData. A stream without a BarcodeAd_Version entry
        /// makes GetValue throw SerializationException, and a version below 1.0 keeps every field
        /// default. Keys are read by name, so the writer's order does not matter here, but the
        /// setters still need CellUnit before BarHeight and Divide2 before Divide1.
        /// </summary>
        protected BarcodeAd(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            // The license check runs after the base has read its own data but before any BarcodeAd
            // key is read.
            checkProtectState();
            Version ver = (System.Version)info.GetValue("BarcodeAd_Version", typeof(System.Version));
            if (ver >= new System.Version(1, 00)) {
                this.AutoRedraw = (QRMAKERADLib.enumOnOff)info.GetValue("AutoRedraw", typeof(QRMAKERADLib.enumOnOff));
                this.BarChrGap = (short)info.GetValue("BarChrGap", typeof(short));
                this.CellUnit = (UnitType)info.GetValue("CellUnit", typeof(UnitType));
                this.BarHeight = (double)info.GetValue("BarHeight", typeof(double));
                this.CellAdjust = (short)info.GetValue("CellAdjust", typeof(short));
                this.CellPitchRes = (int)info.GetValue("CellPitchRes", typeof(int));
                this.CellPitch = (double)info.GetValue("CellPitch", typeof(double));
                this.ChkDigit = (QRMAKERADLib.enumOnOff)info.GetValue("ChkDigit", typeof(QRMAKERADLib.enumOnOff));
                this.ChrDisplay = (QRMAKERADLib.enumChrDisplay)info.GetValue("ChrDisplay", typeof(QRMAKERADLib.enumChrDisplay));
                this.CodeType = (QRMAKERADLib.enumCodeType)info.GetValue("CodeType", typeof(QRMAKERADLib.enumCodeType));
                this.CompositeModel = (QRMAKERADLib.enumCompositeModel)info.GetValue("CompositeModel", typeof(QRMAKERADLib.enumCompositeModel));
                this.DivDraw = (QRMAKERADLib.enumDivDraw)info.GetValue("DivDraw", typeof(QRMAKERADLib.enumDivDraw));
                this.DivQZone = (short)info.GetValue("DivQZone", typeof(short));
                this.Divide2 = (short)info.GetValue("Divide2", typeof(short));
                this.Divide1 = (short)info.GetValue("Divide1", typeof(short));
                this.DmxModel = (QRMAKERADLib.enumDmxModel)info.GetValue("DmxModel", typeof(QRMAKERADLib.enumDmxModel));
                this.EccLevel = (QRMAKERADLib.enumEccLevel)info.GetValue("EccLevel", typeof(QRMAKERADLib.enumEccLevel));
                this.ForeBColor = (System.Drawing.Color)info.GetValue("ForeBColor", typeof(System.Drawing.Color));
                this.ForeWColor = (System.Drawing.Color)info.GetValue("ForeWColor", typeof(System.Drawing.Color));
                this.GapAdjust = (QRMAKERADLib.enumOnOff)info.GetValue("GapAdjust", typeof(QRMAKERADLib.enumOnOff));
                // The active input form is not stored in the stream, so the last of these three
                // setters to accept a value decides it. That is InputDataB if its array is
                // non-null, otherwise InputDataA if non-null, otherwise the text in InputData.
                this.InputData = (string)info.GetValue("InputData", typeof(string));
                this.InputDataA = (byte[])info.GetValue("InputDataA", typeof(System.Byte[]));
                this.InputDataB = (byte[])info.GetValue("InputDataB", typeof(System.Byte[]));
                this.MaxiCodeMode = (QRMAKERADLib.enumMaxiCodeMode)info.GetValue("MaxiCodeMode", typeof(QRMAKERADLib.enumMaxiCodeMode));
                this.MbcsID = (short)info.GetValue("MbcsID", typeof(short));
                this.Mirror = (QRMAKERADLib.enumOnOff)info.GetValue("Mirror", typeof(QRMAKERADLib.enumOnOff));
                this.ModelNo = (QRMAKERADLib.enumModelNo)info.GetValue("ModelNo", typeof(QRMAKERADLib.enumModelNo));
                this.NwRatio = (float)info.GetValue("NwRatio", typeof(float));
                this.OptEANUPC = (QRMAKERADLib.enumOptEANUPC)info.GetValue("OptEANUPC", typeof(QRMAKERADLib.enumOptEANUPC));
                this.OptITF = (QRMAKERADLib.enumOptITF)info.GetValue("OptITF", typeof(QRMAKERADLib.enumOptITF));
                this.OptSTF = (QRMAKERADLib.enumOptSTF)info.GetValue("OptSTF", typeof(QRMAKERADLib.enumOptSTF));
                this.OptCODE128 = (QRMAKERADLib.enumOptCODE128)info.GetValue("OptCODE128", typeof(QRMAKERADLib.enumOptCODE128));
                this.OptPLESSEY = (QRMAKERADLib.enumOptPLESSEY)info.GetValue("OptPLESSEY", typeof(QRMAKERADLib.enumOptPLESSEY));
                this.PDF417Column = (short)info.GetValue("PDF417Column", typeof(short));
                this.PDF417Ecc = (QRMAKERADLib.enumPDF417Ecc)info.GetValue("PDF417Ecc", typeof(QRMAKERADLib.enumPDF417Ecc));
                this.PDF417HWratio = (QRMAKERADLib.enumPDF417HWratio)info.GetValue("PDF417HWratio", typeof(QRMAKERADLib.enumPDF417HWratio));
                this.PDF417Model = (QRMAKERADLib.enumPDF417Model)info.GetValue("PDF417Model", typeof(QRMAKERADLib.enumPDF417Model));
                this.PDF417Row = (short)info.GetValue("PDF417Row", typeof(short));
                this.PDF417XYratio = (short)info.GetValue("PDF417XYratio", typeof(short));
                this.QRversion = (short)info.GetValue("QRversion", typeof(short));
                this.QuietZone = (short)info.GetValue("QuietZone", typeof(short));
                this.Rotate = (QRMAKERADLib.enumRotate)info.GetValue("Rotate", typeof(QRMAKERADLib.enumRotate));
                this.RssExpColumn = (short)info.GetValue("RssExpColumn", typeof(short));
                this.RssHeight = (short)info.GetValue("RssHeight", typeof(short));
                this.RssModel = (QRMAKERADLib.enumRSSModel)info.GetValue("RssModel", typeof(QRMAKERADLib.enumRSSModel));
                this.ThrowError = (QRMAKERADLib.enumOnOff)info.GetValue("ThrowError", typeof(QRMAKERADLib.enumOnOff));
                // The deserialized Font is assigned as read, with no Clone.
                this.Font = (System.Drawing.Font)info.GetValue("Font", typeof(System.Drawing.Font));
            }
        }

        /// <summary>
        /// LinkDemand for SerializationFormatter requires the immediate caller to hold that
        /// permission under .NET Framework code access security.
        /// </summary>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // The base writes its entries first. Every key added below must match the string the
            // serialization constructor reads, and each value comes from the property getter, not
            // the field.
            base.GetObjectData(info, context);
            // The serialization constructor reads this entry first and uses it to decide whether
            // to read the remaining keys.
            info.AddValue("BarcodeAd_Version", this.CurrentVersion);
            info.AddValue("AutoRedraw", this.AutoRedraw);
            info.AddValue("BarChrGap", this.BarChrGap);
            info.AddValue("BarHeight", this.BarHeight);
            info.AddValue("CellAdjust", this.CellAdjust);
            info.AddValue("CellPitchRes", this.CellPitchRes);
            info.AddValue("CellPitch", this.CellPitch);
            info.AddValue("CellUnit", this.CellUnit);
            info.AddValue("ChkDigit", this.ChkDigit);
            info.AddValue("ChrDisplay", this.ChrDisplay);
            info.AddValue("CodeType", this.CodeType);
            info.AddValue("CompositeModel", this.CompositeModel);
            info.AddValue("DivDraw", this.DivDraw);
            info.AddValue("DivQZone", this.DivQZone);
            info.AddValue("Divide1", this.Divide1);
            info.AddValue("Divide2", this.Divide2);
            info.AddValue("DmxModel", this.DmxModel);
            info.AddValue("EccLevel", this.EccLevel);
            info.AddValue("ForeBColor", this.ForeBColor);
            info.AddValue("ForeWColor", this.ForeWColor);
            info.AddValue("GapAdjust", this.GapAdjust);
            info.AddValue("InputData", this.InputData);
            info.AddValue("InputDataA", this.InputDataA);
            info.AddValue("InputDataB", this.InputDataB);
            info.AddValue("MaxiCodeMode", this.MaxiCodeMode);
            info.AddValue("MbcsID", this.MbcsID);
            info.AddValue("Mirror", this.Mirror);
            info.AddValue("ModelNo", this.ModelNo);
            info.AddValue("NwRatio", this.NwRatio);
            info.AddValue("OptEANUPC", this.OptEANUPC);
            info.AddValue("OptITF", this.OptITF);
            info.AddValue("OptSTF", this.OptSTF);
            info.AddValue("OptCODE128", this.OptCODE128);
            info.AddValue("OptPLESSEY", this.OptPLESSEY);
            info.AddValue("PDF417Column", this.PDF417Column);
            info.AddValue("PDF417Ecc", this.PDF417Ecc);
            info.AddValue("PDF417HWratio", this.PDF417HWratio);
            info.AddValue("PDF417Model", this.PDF417Model);
            info.AddValue("PDF417Row", this.PDF417Row);
            info.AddValue("PDF417XYratio", this.PDF417XYratio);
            info.AddValue("QRversion", this.QRversion);
            info.AddValue("QuietZone", this.QuietZone);
            info.AddValue("Rotate", this.Rotate);
            info.AddValue("RssExpColumn", this.RssExpColumn);
            info.AddValue("RssHeight", this.RssHeight);
            info.AddValue("RssModel", this.RssModel);
            info.AddValue("ThrowError", this.ThrowError);
            info.AddValue("Font", this.Font);
        }

        /// <summary>
        /// Draws the barcode into the part's bounds on the target handed to Drawing.BeginDraw. The
        /// settings are pushed to the control first, and any exception inside the try is traced as
        /// a warning and swallowed, so a bad setting leaves the area blank instead of failing the
        /// paint. The finally block always restores the graphics state and calls EndDraw.
        /// </summary>
        public override void Render(object drawingObject)
        {
            EvvoDex.Core.Common.Drawing drawing = EvvoDex.Core.Common.Drawing.Instance;
            UnitType unit = this.Unit;
            UnitType outputUnit = drawing.OutputUnit;

            System.Drawing.Graphics outputGraphics = drawing.BeginDraw(drawingObject, unit, this.RenderMatrix, this.Opacity) as System.Drawing.Graphics;
            // Saved so that the PageUnit, Transform, clip and quality changes made below can all
            // be undone in finally.
            System.Drawing.Drawing2D.GraphicsState state = outputGraphics.Save();

            double dpiX = drawing.DpiX;
            double dpiY = drawing.DpiY;

            try {
                // Pushes the settings so the image size and the image read below match this part.
                this.SetQrMakerParamater();
                var qrStatus = this.MakeStatus;

                // Matrix.Elements holds m11, m12, m21, m22, dx and dy. Only the offsets dx and dy
                // are converted from the output unit to pixels, because the page unit is switched
                // to Pixel below while scale and rotation stay as they are.
                float[] arr = outputGraphics.Transform.Elements;
                arr[4] = Convert.ToSingle(UnitTypeConverter.ToValue(dpiX, outputUnit, arr[4]));
                arr[5] = Convert.ToSingle(UnitTypeConverter.ToValue(dpiY, outputUnit, arr[5]));
                System.Drawing.Drawing2D.Matrix mat = new System.Drawing.Drawing2D.Matrix(arr[0], arr[1], arr[2], arr[3], arr[4], arr[5]);

                // rc is the part's bounds, given in its unit, converted to device pixels at the
                // current DPI. sz is the control's image size, passed through ToSize with
                // UnitType.Pixel as its unit.
                RectD rc = UnitTypeConverter.ToRect(dpiX, dpiY, unit, this.Bounds);
                SizeD sz = UnitTypeConverter.ToSize(dpiX, dpiY, UnitType.Pixel, new SizeD(this.ImageWidth, this.ImageHeight));
                System.Drawing.RectangleF boundsRect = new System.Drawing.RectangleF(Convert.ToSingle(rc.X),
                                                                                     Convert.ToSingle(rc.Y),
                                                                                     Convert.ToSingle(rc.Width),
                                                                                     Convert.ToSingle(rc.Height));

                // The clip (the paint area) is taken in the part's unit and scaled to pixels, then set
                // again after the switch: libgdiplus (Mono) does not keep it on PageUnit/Transform.
                System.Drawing.Region clip = outputGraphics.Clip;
                // Tested before the clip is transformed. An unbounded clip is therefore not put
                // back, and only the bounds rectangle limits drawing.
                bool clipInfinite = clip.IsInfinite(outputGraphics);
                // Scales the clip by the number of pixels per one part unit on each axis. For
                // example, a factor of 2 moves a clip edge at 10 to 20.
                clip.Transform(new System.Drawing.Drawing2D.Matrix(Convert.ToSingle(UnitTypeConverter.ToValue(dpiX, unit, 1.0)), 0, 0, Convert.ToSingle(UnitTypeConverter.ToValue(dpiY, unit, 1.0)), 0, 0));
                outputGraphics.PageUnit = System.Drawing.GraphicsUnit.Pixel;
                outputGraphics.Transform = mat;
                if (!clipInfinite) {
                    outputGraphics.SetClip(clip, System.Drawing.Drawing2D.CombineMode.Replace);
                }
                // Intersected last, so nothing is drawn outside the part even when the original
                // clip was infinite.
                outputGraphics.SetClip(boundsRect, System.Drawing.Drawing2D.CombineMode.Intersect);

                // When printing, the control's CellUnit is the printer resolution, and the image
                // comes from a file the control writes instead of from Picture.
                if (drawing.IsPrinting) {
                    outputGraphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Default;
                    // Nearest-neighbour sampling keeps cell edges hard if the image is scaled,
                    // instead of blending neighbouring cells.
                    outputGraphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                    // GetTempFileName creates an empty file with a unique name, which
                    // CreateQrMetaFile then receives as its target.
                    var fileName = System.IO.Path.GetTempFileName();
                    // The image is drawn only when CreateQrMetaFile returns a positive value.
                    // Otherwise nothing is drawn, and the temporary file is still deleted below.
                    if (this.AxQRmakerAd.CreateQrMetaFile(0, fileName, 1) > 0) {
                        // Image.FromFile keeps the file open until the image is disposed, which is
                        // why the using block closes before File.Delete runs.
                        using (var image = System.Drawing.Image.FromFile(fileName)) {
                            // Positions are rounded to whole pixels by Convert.ToInt32, which
                            // rounds halves to even: 10.5 becomes 10 and 11.5 becomes 12.
                            outputGraphics.DrawImage(image, Convert.ToInt32(rc.X), Convert.ToInt32(rc.Y), Convert.ToInt32(sz.Width), Convert.ToInt32(sz.Height));
                        }
                    }
                    System.IO.File.Delete(fileName);
                }
                else {
                    // The image from Picture is disposed after drawing. The float overload keeps
                    // fractional positions on screen.
                    using (var image = this.Picture) {
                        outputGraphics.DrawImage(image,
                                                 Convert.ToSingle(rc.X),
                                                 Convert.ToSingle(rc.Y),
                                                 Convert.ToSingle(sz.Width),
                                                 Convert.ToSingle(sz.Height));
                    }
                }
            }
            catch (Exception e) {
                // Logged only as a warning, so a failed barcode never interrupts the caller's
                // paint.
                Trace.Core.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
            finally {
                // Undoes the unit, transform, clip and quality changes before EndDraw hands the
                // target back.
                outputGraphics.Restore(state);
                drawing.EndDraw();
            }
        }

        /// <summary>
        /// Changing the part's unit also moves CellUnit to it, so BarHeight is converted into the
        /// new unit and keeps its physical size. Both changes happen in one update.
        /// </summary>
        public override UnitType Unit
        {
            get { return base.Unit; }
            set {
                // Compared with base.Unit, so setting the current unit does nothing and does not
                // rescale the bar height.
                if (value != this.Unit) {
                    this.BeginUpdate();

                    this.CellUnit = value;
                    base.Unit = value;

                    this.EndUpdate(true);
                }
            }
        }

        /// <summary>
        /// Returns the size the barcode needs at the current settings, in the part's Unit, rounded
        /// up so the part is not smaller than the control's image.
        /// </summary>
        public override SizeD DefaultSize
        {
            get
            {
                // The settings must reach the control before its image size is read, or the size
                // would be the one from the last part pushed through AxQRmakerAd.
                this.SetQrMakerParamater();
                var qrStatus = this.MakeStatus;

                // Converts the pixel size to the part's Unit, then rounds up. For example, a width
                // that converts to 26.2 units becomes 27.
                return MathLib.Ceiling(UnitTypeConverter.ToSize(this.Unit, UnitType.Pixel, new SizeD(this.ImageWidth, this.ImageHeight)));
            }
        }

        /// <summary>
        /// Like each setter in this class, an equal value is ignored, so no update runs and
        /// EndUpdate(true) is not called.
        /// </summary>
        public virtual enumOnOff AutoRedraw
        {
            get { return _autoRedraw; }
            set
            {
                if (value != _autoRedraw) {
                    this.BeginUpdate();
                    _autoRedraw = value;
                    this.EndUpdate(true);
                }
            }
        }
        private enumOnOff _autoRedraw;

        public virtual short BarChrGap
        {
            get { return _barChrGap; }
            set
            {
                // Accepts 1 to 10 inclusive. 0 or 11 throws ArgumentOutOfRangeException and leaves
                // the stored value unchanged.
                if (value < 1 || value > 10) {
                    throw new ArgumentOutOfRangeException();
                }
                else if (value != _barChrGap) {
                    this.BeginUpdate();
                    _barChrGap = value;
                    this.EndUpdate(true);
                }
            }
        }

        public virtual double BarHeight
        {
            get { return _barHeight; }
            set
            {
                // Zero and negative values throw. The value is in CellUnit units, not pixels.
                if (value <= 0) {
                    throw new ArgumentOutOfRangeException();
                }
                else if (value != _barHeight) {
                    this.BeginUpdate();
                    _barHeight = value;
                    this.EndUpdate(true);
                }
            }
        }

        /// <summary>
        /// Bend, Bstart, DispString, ImageData, ImageHeight, ImageWidth, MakeStatus, NumCell,
        /// NumRow, Picture and TextOrBinary are read straight from the control. They reflect
        /// whatever settings were last pushed to it through AxQRmakerAd.
        /// </summary>
        public virtual long Bend
        {
            get { return this.AxQRmakerAd.Bend; }
        }

        public virtual long Bstart
        {
            get { return this.AxQRmakerAd.Bstart; }
        }

        public virtual short CellAdjust
        {
            get { return _cellAdjust; }
            set
            {
                if (value != _cellAdjust) {
                    this.BeginUpdate();
                    _cellAdjust = value;
                    this.EndUpdate(true);
                }
            }
        }
        private short _cellAdjust;

        public int CellPitchRes
        {
            get { return _cellPitchRes; }
            set
            {
                // Must be positive, because it is the divisor in the CellPitch conversion in
                // SetQrMakerParamater.
                if (value <= 0) {
                    throw new ArgumentOutOfRangeException();
                }
                else if (value != _cellPitchRes) {
                    this.BeginUpdate();
                    _cellPitchRes = value;
                    this.EndUpdate(true);
                }
            }
        }

        public virtual double CellPitch
        {
            get { return _cellPitch; }
            set
            {
                // Zero and negative values throw; any other new value starts an update.
                if (value <= 0) {
                    throw new ArgumentOutOfRangeException();
                }
                if (value != _cellPitch) {
                    this.BeginUpdate();
                    _cellPitch = value;
                    this.EndUpdate(true);
                }
            }
        }

        /// <summary>
        /// Unit in which BarHeight is stored; the Unit setter keeps it equal to the part's Unit.
        /// The setter writes _barHeight directly, so the converted height goes through no range
        /// check and no separate update.
        /// </summary>
        public virtual UnitType CellUnit
        {
            get { return _cellUnit; }
            set
            {
                if (value != _cellUnit) {
                    this.BeginUpdate();

                    // Converts from the old unit, read through this.CellUnit, to the new one. This
                    // read must happen before _cellUnit is replaced, or the conversion would be
                    // from the new unit to itself and the height would stay numerically unchanged.
                    _barHeight = UnitTypeConverter.ToValue(value, this.CellUnit, _barHeight);
                    _cellUnit = value;

                    this.EndUpdate(true);
                }
            }
        }
        private UnitType _cellUnit;

        public virtual enumOnOff ChkDigit
        {
            get { return _chkDigit; }
            set
            {
                if (value != _chkDigit) {
                    this.BeginUpdate();
                    _chkDigit = value;
                    this.EndUpdate(true);
                }
            }
        }

        public virtual enumChrDisplay ChrDisplay
        {
            get { return _chrDisplay; }
            set
            {
                if (value != _chrDisplay) {
                    this.BeginUpdate();
                    _chrDisplay = value;
                    this.EndUpdate(true);
                }
            }
        }

        public virtual enumCodeType CodeType
        {
            get { return _codeType; }
            set
            {
                if (value != _codeType) {
                    this.BeginUpdate();
                    _codeType = value;
                    this.EndUpdate(true);
                }
            }
        }

        public virtual enumCompositeModel CompositeModel
        {
            get { return _compositeModel; }
            set
            {
                if (value != _compositeModel) {
                    this.BeginUpdate();
                    _compositeModel = value;
                    this.EndUpdate(true);
                }
            }
        }

        public virtual object DispString
        {
            get { return this.AxQRmakerAd.DispString; }
        }

        public virtual enumDivDraw DivDraw
        {
            get { return _divDraw; }
            set
            {
                if (value != _divDraw) {
                    this.BeginUpdate();
                    _divDraw = value;
                    this.EndUpdate(true);
                }
            }
        }
        private enumDivDraw _divDraw;

        public virtual short DivQZone
        {
            get { return _divQZone; }
            set
            {
                // Must be at least 1; no upper bound is checked.
                if (value < 1) {
                    throw new ArgumentOutOfRangeException();
                }
                else if (value != _divQZone) {
                    this.BeginUpdate();
                    _divQZone = value;
                    this.EndUpdate(true);
                }
            }
        }

        public virtual short Divide1
        {
            get { return _divide1; }
            set
            {
                // Must lie between 1 and the current Divide2. For example, with Divide2 = 3 the
                // values 1 to 3 pass and 4 throws. Any code that sets both must therefore set
                // Divide2 first.
                if (value < 1 || value > this.Divide2) {
                    throw new ArgumentOutOfRangeException();
                }
                else if (value != _divide1) {
                    this.BeginUpdate();
                    _divide1 = value;
                    this.EndUpdate(true);
                }
            }
        }

        public virtual short Divide2
        {
            get { return _divide2; }
            set
            {
                // Accepts 1 to 99 and does not compare itself with Divide1.
                if (value < 1 || value > 99) {
                    throw new ArgumentOutOfRangeException();
                }
                else if (value != _divide2) {
                    this.BeginUpdate();
                    _divide2 = value;
                    this.EndUpdate(true);
                }
            }
        }

        public virtual enumDmxModel DmxModel
        {
            get { return _dmxModel; }
            set
            {
                if (value != _dmxModel) {
                    this.BeginUpdate();
                    _dmxModel = value;
                    this.EndUpdate(true);
                }
            }
        }

        public virtual enumEccLevel EccLevel
        {
            get { return _eccLevel; }
            set
            {
                if (value != _eccLevel) {
                    this.BeginUpdate();
                    _eccLevel = value;
                    this.EndUpdate(true);
                }
            }
        }

        public virtual System.Drawing.Color ForeBColor
        {
            get { return _foreBColor; }
            set
            {
                if (value != _foreBColor) {
                    this.BeginUpdate();
                    _foreBColor = value;
                    this.EndUpdate(true);
                }
            }
        }

        public virtual System.Drawing.Color ForeWColor
        {
            get { return _foreWColor; }
            set
            {
                if (value != _foreWColor) {
                    this.BeginUpdate();
                    _foreWColor = value;
                    this.EndUpdate(true);
                }
            }
        }

        public virtual enumOnOff GapAdjust
        {
            get { return _gapAdjust; }
            set
            {
                if (value != _gapAdjust) {
                    this.BeginUpdate();
                    _gapAdjust = value;
                    this.EndUpdate(true);
                }
            }
        }
        private enumOnOff _gapAdjust;

        public virtual object ImageData
        {
            get { return this.AxQRmakerAd.ImageData; }
        }

        /// <summary>
        /// Image size in pixels as reported by the control. DefaultSize and Render convert it to
        /// the units they need.
        /// </summary>
        public virtual float ImageHeight
        {
            get { return this.AxQRmakerAd.ImageHeight; }
        }

        public virtual float ImageWidth
        {
            get { return this.AxQRmakerAd.ImageWidth; }
        }

        public virtual string InputData
        {
            get { return _inputData; }
            set
            {
                // Null throws ArgumentNullException; an empty string is stored like any other
                // text.
                if (value == null) {
                    throw new ArgumentNullException();
                }
                else if (value != _inputData || _inputDataType != InputDataTypes.InputData) {
                    this.BeginUpdate();
                    _inputData = value;
                    _inputDataType = InputDataTypes.InputData;
                    this.EndUpdate(true);
                }
            }
        }
        /// <summary>
        /// Records which of InputData, InputDataA or InputDataB SetQrMakerParamater sends. Each of
        /// the three setters sets it to its own form.
        /// </summary>
        private InputDataTypes _inputDataType;

        public virtual byte[] InputDataA
        {
            get { return _inputDataA; }
            set
            {
                // Null is ignored without an exception, unlike InputData; both the array and the
                // active form stay as they were.
                if (value != null) {
                    // Arrays are compared by reference, so a new array with identical bytes still
                    // counts as a change and starts an update.
                    if (value != _inputDataA || _inputDataType != InputDataTypes.InputDataA) {
                        this.BeginUpdate();
                        _inputDataA = value;
                        _inputDataType = InputDataTypes.InputDataA;
                        this.EndUpdate(true);
                    }
                }
            }
        }
        private byte[] _inputDataA;

        public virtual byte[] InputDataB
        {
            get { return _inputDataB; }
            set
            {
                if (value != null) {
                    // Also compared by reference, and a null value is ignored in the same way.
                    if (value != _inputDataB) {
                        if (value != _inputDataB || _inputDataType != InputDataTypes.InputDataB) {
                            this.BeginUpdate();
                            _inputDataB = value;
                            _inputDataType = InputDataTypes.InputDataB;
                            this.EndUpdate(true);
                        }
                    }
                }
            }
        }
        private byte[] _inputDataB;

        /// <summary>
        /// Read from the control; CanDraw treats 0 as success and any other value as not drawable.
        /// </summary>
        public virtual short MakeStatus
        {
            get { return this.AxQRmakerAd.MakeStatus; }
        }

        public virtual enumMaxiCodeMode MaxiCodeMode
        {
            get { return _maxiCodeMode; }
            set
            {
                if (value != _maxiCodeMode) {
                    this.BeginUpdate();
                    _maxiCodeMode = value;
                    this.EndUpdate(true);
                }
            }
        }

        public virtual short MbcsID
        {
            get { return _mbcsID; }
            set
            {
                if (value != _mbcsID) {
                    this.BeginUpdate();
                    _mbcsID = value;
                    this.EndUpdate(true);
                }
            }
        }

        public virtual enumOnOff Mirror
        {
            get { return _mirror; }
            set
            {
                if (value != _mirror) {
                    this.BeginUpdate();
                    _mirror = value;
                    this.EndUpdate(true);
                }
            }
        }
        private enumOnOff _mirror;

        public virtual enumModelNo ModelNo
        {
            get { return _modelNo; }
            set
            {
                if (value != _modelNo) {
                    this.BeginUpdate();
                    _modelNo = value;
                    this.EndUpdate(true);
                }
            }
        }

        public virtual short NumCell
        {
            get { return this.AxQRmakerAd.NumCell; }
        }

        public virtual short NumRow
        {
            get { return this.AxQRmakerAd.NumRow; }
        }

        public virtual float NwRatio
        {
            get { return _nwRatio; }
            set
            {
                // Accepts 2.0 to 3.0 inclusive, so 1.9f and 3.1f throw.
                if (value < 2.0f || value > 3.0f) {
                    throw new ArgumentOutOfRangeException();
                }
                else if (value != _nwRatio) {
                    this.BeginUpdate();
                    _nwRatio = value;
                    this.EndUpdate(true);
                }
            }
        }

        public virtual enumOptEANUPC OptEANUPC
        {
            get { return _optEANUPC; }
            set
            {
                if (value != _optEANUPC) {
                    this.BeginUpdate();
                    _optEANUPC = value;
                    this.EndUpdate(true);
                }
            }
        }
        private enumOptEANUPC _optEANUPC;

        public virtual enumOptITF OptITF
        {
            get { return _optITF; }
            set
            {
                if (value != _optITF) {
                    this.BeginUpdate();
                    _optITF = value;
                    this.EndUpdate(true);
                }
            }
        }
        private enumOptITF _optITF;

        public virtual enumOptSTF OptSTF
        {
            get { return _optSTF; }
            set
            {
                if (value != _optSTF) {
                    this.BeginUpdate();
                    _optSTF = value;
                    this.EndUpdate(true);
                }
            }
        }
        private enumOptSTF _optSTF;

        public virtual enumOptCODE128 OptCODE128
        {
            get { return _optCODE128; }
            set
            {
                if (value != _optCODE128) {
                    this.BeginUpdate();
                    _optCODE128 = value;
                    this.EndUpdate(true);
                }
            }
        }

        public virtual enumOptPLESSEY OptPLESSEY
        {
            get { return _optPLESSEY; }
            set
            {
                if (value != _optPLESSEY) {
                    this.BeginUpdate();
                    _optPLESSEY = value;
                    this.EndUpdate(true);
                }
            }
        }
        private enumOptPLESSEY _optPLESSEY;

        public virtual System.Drawing.Image Picture
        {
            get { return this.AxQRmakerAd.Picture; }
        }

        public virtual short PDF417Column
        {
            get { return _pDF417Column; }
            set
            {
                // Accepts 0 to 30 inclusive.
                if ((value < 0 || value > 30)) {
                    throw new ArgumentOutOfRangeException();
                }
                else if (value != _pDF417Column) {
                    this.BeginUpdate();
                    _pDF417Column = value;
                    this.EndUpdate(true);
                }
            }
        }
        private short _pDF417Column;

        public virtual enumPDF417Ecc PDF417Ecc
        {
            get { return _pDF417Ecc; }
            set
            {
                if (value != _pDF417Ecc) {
                    this.BeginUpdate();
                    _pDF417Ecc = value;
                    this.EndUpdate(true);
                }
            }
        }
        private enumPDF417Ecc _pDF417Ecc;

        public virtual enumPDF417HWratio PDF417HWratio
        {
            get { return _pDF417HWratio; }
            set
            {
                if (value != _pDF417HWratio) {
                    this.BeginUpdate();
                    _pDF417HWratio = value;
                    this.EndUpdate(true);
                }
            }
        }

        public virtual enumPDF417Model PDF417Model
        {
            get { return _pDF417Model; }
            set
            {
                if (value != _pDF417Model) {
                    this.BeginUpdate();
                    _pDF417Model = value;
                    this.EndUpdate(true);
                }
            }
        }

        public virtual short PDF417Row
        {
            get { return _pDF417Row; }
            set
            {
                // Accepts 0, or 3 to 90. For example, 2 and 91 throw while 0 passes.
                if ((value < 3 || value > 90) && value != 0) {
                    throw new ArgumentOutOfRangeException();
                }
                else if (value != _pDF417Row) {
                    this.BeginUpdate();
                    _pDF417Row = value;
                    this.EndUpdate(true);
                }
            }
        }
        private short _pDF417Row;

        public virtual short PDF417XYratio
        {
            get { return _pDF417XYratio; }
            set
            {
                // Accepts 1 to 10 inclusive.
                if (value < 1 || value > 10) {
                    throw new ArgumentOutOfRangeException();
                }
                else if (value != _pDF417XYratio) {
                    this.BeginUpdate();
                    _pDF417XYratio = value;
                    this.EndUpdate(true);
                }
            }
        }

        public virtual short QRversion
        {
            get { return _qRversion; }
            set
            {
                // Accepts 0 to 40 inclusive.
                if (value < 0 || value > 40) {
                    throw new ArgumentOutOfRangeException();
                }
                else if (value != _qRversion) {
                    this.BeginUpdate();
                    _qRversion = value;
                    this.EndUpdate(true);
                }
            }
        }
        private short _qRversion;

        public virtual short QuietZone
        {
            get { return _quietZone; }
            set
            {
                // Zero is allowed; only negative values throw.
                if (value < 0) {
                    throw new ArgumentOutOfRangeException();
                }
                else if (value != _quietZone) {
                    this.BeginUpdate();
                    _quietZone = value;
                    this.EndUpdate(true);
                }
            }
        }
        
        public virtual enumRotate Rotate
        {
            get { return _rotate; }
            set
            {
                if (value != _rotate) {
                    this.BeginUpdate();
                    _rotate = value;
                    this.EndUpdate(true);
                }
            }
        }
        private enumRotate _rotate;

        public virtual short RssExpColumn
        {
            get { return _rssExpColumn; }
            set
            {
                // Accepts 2 to 20 inclusive.
                if (value < 2 || value > 20) {
                    throw new ArgumentOutOfRangeException();
                }
                else if (value != _rssExpColumn) {
                    this.BeginUpdate();
                    _rssExpColumn = value;
                    this.EndUpdate(true);
                }
            }
        }

        public virtual short RssHeight
        {
            get { return _rssHeight; }
            set
            {
                // Accepts 1 to 100 inclusive.
                if (value < 1 || value > 100) {
                    throw new ArgumentOutOfRangeException();
                }
                else if (value != _rssHeight) {
                    this.BeginUpdate();
                    _rssHeight = value;
                    this.EndUpdate(true);
                }
            }
        }

        public virtual enumRSSModel RssModel
        {
            get { return _rssModel; }
            set
            {
                if (value != _rssModel) {
                    this.BeginUpdate();
                    _rssModel = value;
                    this.EndUpdate(true);
                }
            }
        }

        public virtual short TextOrBinary
        {
            get { return this.AxQRmakerAd.TextOrBinary; }
        }

        public virtual enumOnOff ThrowError
        {
            get { return _throwError; }
            set
            {
                if (value != _throwError) {
                    this.BeginUpdate();
                    _throwError = value;
                    this.EndUpdate(true);
                }
            }
        }
        private enumOnOff _throwError;
        

        /// <summary>
        /// The whole font is compared, so a new size or style with the same name counts as a change. A
        /// null value throws NullReferenceException.
        /// </summary>
        public virtual System.Drawing.Font Font
        {
            get { return _font; }
            set
            {
                if (!value.Equals(_font)) {
                    this.BeginUpdate();
                    _font = value;
                    this.EndUpdate(true);
                }
            }
        }

        /// <summary>
        /// Every read and write of the control goes through this getter. The settings it holds are
        /// those last pushed into it, not a copy kept per part.
        /// </summary>
        protected virtual AxQRMAKERADLib.AxQRmakerAd AxQRmakerAd
        {
            get { return QRmakerAdManager.AxQRmakerAd; }
        }

        /// <summary>
        /// True only when pushing the settings succeeds and MakeStatus is then 0.
        /// </summary>
        public virtual bool CanDraw
        {
            get
            {
                // Starts false, so an exception from SetQrMakerParamater or from MakeStatus leaves
                // the answer false after the warning is traced.
                bool result = false;

                try {
                    SetQrMakerParamater();
                    result = (MakeStatus == 0);
                }
                catch (Exception e) {
                    Trace.Core.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
                }

                return result;
            }
        }

        /// <summary>
        /// Copies every setting onto the control, converting units where needed, and calls Refresh
        /// last. Render, DefaultSize and CanDraw call this before they read MakeStatus, the image
        /// size or an image.
        /// </summary>
        protected virtual void SetQrMakerParamater()
        {
            EvvoDex.Core.Common.Drawing drawing = EvvoDex.Core.Common.Drawing.Instance;

            // This is the control's CellUnit, not this part's UnitType CellUnit. It is -1 unless
            // printing, in which case it becomes the smaller of the two printer DPI values, cast
            // to short; for example, 600 by 300 gives 300.
            AxQRmakerAd.CellUnit = -1;
            if (drawing.IsPrinting) {
                AxQRmakerAd.CellUnit = (short)Math.Min(drawing.DpiX, drawing.DpiY);
            }

            AxQRmakerAd.CodeType = this.CodeType;
            AxQRmakerAd.ModelNo = this.ModelNo;
            AxQRmakerAd.AutoRedraw = this.AutoRedraw;
            AxQRmakerAd.BarChrGap = this.BarChrGap;
            // Converts BarHeight from this part's CellUnit to pixels and rounds halves away from
            // zero before narrowing to Int16. For example, 15.5 pixels becomes 16 and 15.4 becomes
            // 15.
            AxQRmakerAd.BarHeight = Convert.ToInt16(Math.Round(UnitTypeConverter.ToValue(UnitType.Pixel, CellUnit, this.BarHeight), MidpointRounding.AwayFromZero));
            AxQRmakerAd.CellAdjust = this.CellAdjust;
            // Uses the control's CellUnit set just above, so that assignment must come first. For
            // example, printing at 600 with CellPitch 24 and CellPitchRes 1200 gives 600 × 24 /
            // 1200 = 12.
            AxQRmakerAd.CellPitch = Convert.ToInt16(Math.Round(((AxQRmakerAd.CellUnit * this.CellPitch) / (double)this.CellPitchRes), MidpointRounding.AwayFromZero));
            AxQRmakerAd.ChkDigit = this.ChkDigit;
            AxQRmakerAd.ChrDisplay = this.ChrDisplay;
            AxQRmakerAd.CompositeModel = this.CompositeModel;
            AxQRmakerAd.DivDraw = this.DivDraw;
            AxQRmakerAd.Divide1 = this.Divide1;
            AxQRmakerAd.Divide2 = this.Divide2;
            AxQRmakerAd.DivQZone = this.DivQZone;
            AxQRmakerAd.DmxModel = this.DmxModel;
            AxQRmakerAd.EccLevel = this.EccLevel;
            AxQRmakerAd.ForeBColor = this.ForeBColor;
            AxQRmakerAd.ForeWColor = this.ForeWColor;
            AxQRmakerAd.GapAdjust = this.GapAdjust;
            // Only the active input form is sent to the control; the other two stay on this part
            // untouched.
            switch (_inputDataType) {
                case InputDataTypes.InputData:
                    AxQRmakerAd.InputData = this.InputData;
                    break;
                case InputDataTypes.InputDataA:
                    AxQRmakerAd.InputDataA = this.InputDataA;
                    break;
                case InputDataTypes.InputDataB:
                    AxQRmakerAd.InputDataB = this.InputDataB;
                    break;
            }
            AxQRmakerAd.MaxiCodeMode = this.MaxiCodeMode;
            AxQRmakerAd.MbcsID = this.MbcsID;
            AxQRmakerAd.Mirror = this.Mirror;
            AxQRmakerAd.NwRatio = this.NwRatio;
            AxQRmakerAd.OptCODE128 = this.OptCODE128;
            AxQRmakerAd.OptEANUPC = this.OptEANUPC;
            AxQRmakerAd.OptITF = this.OptITF;
            AxQRmakerAd.OptSTF = this.OptSTF;
            AxQRmakerAd.OptPLESSEY = this.OptPLESSEY;
            AxQRmakerAd.PDF417Colum = this.PDF417Column;
            AxQRmakerAd.PDF417Ecc = this.PDF417Ecc;
            AxQRmakerAd.PDF417HWratio = this.PDF417HWratio;
            AxQRmakerAd.PDF417Model = this.PDF417Model;
            AxQRmakerAd.PDF417Row = this.PDF417Row;
            AxQRmakerAd.PDF417XYratio = this.PDF417XYratio;
            AxQRmakerAd.QRversion = this.QRversion;
            AxQRmakerAd.QuietZone = this.QuietZone;
            AxQRmakerAd.Rotate = this.Rotate;
            AxQRmakerAd.RssModel = this.RssModel;
            AxQRmakerAd.RssExpColum = this.RssExpColumn;
            AxQRmakerAd.RssHeight = this.RssHeight;
            AxQRmakerAd.ThrowError = this.ThrowError;
            ((System.Windows.Forms.Control)AxQRmakerAd).Font = this.Font;

            // Called only after every setting, including the font, has been written to the
            // control.
            AxQRmakerAd.Refresh();
        }
    }
}
