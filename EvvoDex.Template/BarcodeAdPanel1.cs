/*
 * A user control that edits the one-dimensional barcode settings of a BarcodeAd part. The
 * constructor fills the three enum combo boxes; Initialize must then be given a part before the
 * user edits anything, because every change handler writes straight into _parts. Three shared
 * handlers tell their controls apart by sender and map each control onto one property of the part,
 * while _initializing stops that mapping while Initialize fills the controls. maskControls then
 * enables each control by matching its Tag list against the part's CodeType.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Library.Barcode;
using QRMAKERADLib;

namespace EvvoDex.Template
{
	/// <summary>
	/// BarcodeAdPanel の概要の説明です
	/// </summary>
	public class BarcodeAdPanel1 : UserControl
	{

        #region メンバ変数

        /// <summary>
        /// Set while Initialize writes values into the controls, so the change handlers do not
        /// write them back into _parts.
        /// </summary>
        bool _initializing;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox chkDigit;
        private System.Windows.Forms.NumericUpDown barHeight;
        private System.Windows.Forms.NumericUpDown nwRatio;
        private System.Windows.Forms.ComboBox chrDisplay;
        private System.Windows.Forms.NumericUpDown barChrGap;
        private System.Windows.Forms.CheckBox optITF;
        private System.Windows.Forms.CheckBox optEANUPC;
        private System.Windows.Forms.CheckBox optSTF;
        private System.Windows.Forms.ComboBox optPLESSEY;
        private System.Windows.Forms.ComboBox optCODE128;
        private EvvoDex.Library.Controls.FontNameComboBox fontNames;
        private System.Windows.Forms.GroupBox groupBox1;

        /// <summary>
        /// The part being edited. It is null until Initialize assigns it, and each handler writes
        /// to it by reference.
        /// </summary>
        private EvvoDex.Library.Barcode.BarcodeAd _parts;

        #endregion

        public BarcodeAdPanel1()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

            fontNames.SetDefaultItems();

            // The items are the boxed enum values themselves, not strings, so SelectedItem can be
            // set from the enum and cast back to it directly.
            Array array = Enum.GetValues(typeof(enumChrDisplay));
            int length = array.Length;
            object[] itemsArray1 = new object[length];
            Array.Copy(array, itemsArray1, length);
            chrDisplay.BeginUpdate();
            chrDisplay.Items.Clear();
            chrDisplay.Items.AddRange(itemsArray1);
            chrDisplay.EndUpdate();

            // Same fill as chrDisplay, repeated for the CODE128 and PLESSEY option lists.
            // BeginUpdate and EndUpdate stop redrawing while the items are replaced.
            array = Enum.GetValues(typeof(enumOptCODE128));
            length = array.Length;
            object[] itemsArray2 = new object[length];
            Array.Copy(array, itemsArray2, length);
            optCODE128.BeginUpdate();
            optCODE128.Items.Clear();
            optCODE128.Items.AddRange(itemsArray2);
            optCODE128.EndUpdate();

            array = Enum.GetValues(typeof(enumOptPLESSEY));
            length = array.Length;
            object[] itemsArray3 = new object[length];
            Array.Copy(array, itemsArray3, length);
            optPLESSEY.BeginUpdate();
            optPLESSEY.Items.Clear();
            optPLESSEY.Items.AddRange(itemsArray3);
            optPLESSEY.EndUpdate();
		}

        #region メソッド

        /// <summary>
        /// Copies the part's settings into the controls, then enables only those that apply to its
        /// CodeType. Each stored value must lie within its control's Minimum and Maximum, or
        /// setting Value throws.
        /// </summary>
        public void Initialize(EvvoDex.Library.Barcode.BarcodeAd parts)
        {
            // Each assignment below raises its control's change event at once. The flag is cleared
            // only after maskControls, so none of those events reaches a handler.
            _initializing = true;

			_parts = parts;

            // Converted from Cell units to the part's CellUnit for display. The ValueChanged
            // handler converts back the other way.
            barHeight.Value = Convert.ToDecimal(UnitTypeConverter.ToValue(UnitType.Cell, _parts.CellUnit, _parts.BarHeight));

            // Matches by value against the boxed enum items added in the constructor, so the
            // stored member is selected directly.
            chrDisplay.SelectedItem = _parts.ChrDisplay;

            fontNames.FontName = _parts.Font.Name;
            // The range is 2.0 to 3.0 in steps of 0.1, e.g. 2.5.
            nwRatio.Value = Convert.ToDecimal(_parts.NwRatio);
            // The Int16 widens to decimal implicitly and must lie between 1 and 10.
            barChrGap.Value = _parts.BarChrGap;

            optCODE128.SelectedItem = _parts.OptCODE128;
            optPLESSEY.SelectedItem = _parts.OptPLESSEY;

            // Each two-valued option becomes a check state: only EXPAND shows checked, and any
            // other stored value shows unchecked.
            optEANUPC.Checked = (_parts.OptEANUPC == enumOptEANUPC.EXPAND);
            chkDigit.Checked = (_parts.ChkDigit == enumOnOff.ON);
            optITF.Checked = (_parts.OptITF == enumOptITF.BEARER_BAR);
            optSTF.Checked = (_parts.OptSTF == enumOptSTF.START_STOP);

            // Runs after the values are set, so disabled controls still show the part's values.
            maskControls();

            _initializing = false;

        }

        #endregion

        #region 外部からのイベント

        /// <summary>
        /// Shared by barHeight, nwRatio and barChrGap. The sender is compared by reference to pick
        /// the property to update.
        /// </summary>
        private void numericUpDowns_ValueChanged(object sender, EventArgs e)
        {
            if (_initializing == true) { return; }

            if (sender == barHeight)
            {
                _parts.BarHeight = UnitTypeConverter.ToValue(_parts.CellUnit, UnitType.Cell, Convert.ToDouble(barHeight.Value));
            }
            else if (sender == nwRatio)
            {
                // For example, a decimal 2.5 becomes the float 2.5f.
                _parts.NwRatio = Convert.ToSingle(nwRatio.Value);
            }
            else if (sender == barChrGap)
            {
                // The range of 1 to 10 always fits an Int16.
                _parts.BarChrGap = Convert.ToInt16(barChrGap.Value);
            }
        }

        /// <summary>
        /// Shared by chrDisplay, fontNames, optCODE128 and optPLESSEY.
        /// </summary>
        private void comboBoxes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_initializing == true) { return; }

            if (sender == chrDisplay)
            {
                // The unboxing cast needs a non-null selection of this enum type. The DropDownList
                // style keeps free text out of the box.
                _parts.ChrDisplay = (enumChrDisplay)chrDisplay.SelectedItem;
            }
            else if (sender == fontNames)
            {
                // Only the family changes; the current point size is kept.
                _parts.Font = new Font(fontNames.FontName, _parts.Font.SizeInPoints);
            }
            else if (sender == optCODE128)
            {
                _parts.OptCODE128 = (enumOptCODE128)optCODE128.SelectedItem;
            }
            else if (sender == optPLESSEY)
            {
                _parts.OptPLESSEY = (enumOptPLESSEY)optPLESSEY.SelectedItem;
            }
        }

        /// <summary>
        /// Unchecked maps to the opposite member. For example, clearing optITF stores NO_BEARER_BAR
        /// and checking it stores BEARER_BAR.
        /// </summary>
        private void checkBoxes_CheckedChanged(object sender, EventArgs e)
        {
            if (_initializing == true) { return; }

            if (sender == optEANUPC)
            {
                _parts.OptEANUPC = optEANUPC.Checked ? enumOptEANUPC.EXPAND : enumOptEANUPC.NO_EXPAND;
            }
            else if (sender == chkDigit)
            {
                _parts.ChkDigit = chkDigit.Checked ? enumOnOff.ON : enumOnOff.OFF;
            }
            else if (sender == optITF)
            {
                _parts.OptITF = optITF.Checked ? enumOptITF.BEARER_BAR : enumOptITF.NO_BEARER_BAR;
            }
            else if (sender == optSTF)
            {
                _parts.OptSTF = optSTF.Checked ? enumOptSTF.START_STOP : enumOptSTF.NO_START_STOP;
            }

        }

        #endregion

        #region 内部の処理

        /// <summary>
        /// Enables a control when its Tag is null or lists the part's CodeType. Labels carry no
        /// Tag, so they stay enabled.
        /// </summary>
        private void maskControls()
        {
            // Only the direct children of groupBox1 are checked. The panel itself holds nothing
            // else.
            foreach (Control control in this.groupBox1.Controls)
            {
                bool find = false;

                // barHeight, chrDisplay, fontNames and the labels have no Tag, so they are enabled
                // for every CodeType.
                if (control.Tag == null)
                {
                    find = true;
                }
                else
                {
                    string tag = control.Tag.ToString();
                    // Tag is a comma-separated list of enumCodeType names. For example, "Codabar,
                    // Code39" enables barChrGap only for those two types.
                    string[] tags = tag.Split(',');
                    foreach (string t in tags)
                    {
                        // Enum.Parse trims the space after each comma. A name that is not an
                        // enumCodeType member throws ArgumentException.
                        if ((enumCodeType)Enum.Parse(typeof(enumCodeType), t) == _parts.CodeType)
                        {
                            find = true;
                            break;
                        }
                    }
                }

                // Enabled is set on every child on each call, so a control disabled for an earlier
                // CodeType is enabled again when it applies.
                control.Enabled = find;
            }
        }

        #endregion

        #region Dispose

        /// <summary>
        /// The designer container is disposed only on an explicit Dispose. The base call disposes
        /// the child controls.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #endregion

        #region コンポーネント デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.fontNames = new EvvoDex.Library.Controls.FontNameComboBox();
            this.barChrGap = new System.Windows.Forms.NumericUpDown();
            this.nwRatio = new System.Windows.Forms.NumericUpDown();
            this.optITF = new System.Windows.Forms.CheckBox();
            this.optPLESSEY = new System.Windows.Forms.ComboBox();
            this.optCODE128 = new System.Windows.Forms.ComboBox();
            this.chrDisplay = new System.Windows.Forms.ComboBox();
            this.barHeight = new System.Windows.Forms.NumericUpDown();
            this.optSTF = new System.Windows.Forms.CheckBox();
            this.optEANUPC = new System.Windows.Forms.CheckBox();
            this.chkDigit = new System.Windows.Forms.CheckBox();
            System.Windows.Forms.Label label5 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label6 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label8 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label7 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barChrGap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nwRatio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barHeight)).BeginInit();
            this.SuspendLayout();
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(6, 97);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(61, 12);
            label5.TabIndex = 7;
            label5.Text = "バー広狭比";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label6.Location = new System.Drawing.Point(6, 122);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(39, 12);
            label6.TabIndex = 9;
            label6.Text = "ギャップ";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label4.Location = new System.Drawing.Point(6, 72);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(50, 12);
            label4.TabIndex = 5;
            label4.Text = "フォント名";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label8.Location = new System.Drawing.Point(6, 174);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(67, 12);
            label8.TabIndex = 13;
            label8.Text = "Plessy 種類";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label7.Location = new System.Drawing.Point(6, 148);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(61, 12);
            label7.TabIndex = 11;
            label7.Text = "コード セット";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label2.Location = new System.Drawing.Point(166, 25);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(23, 12);
            label2.TabIndex = 2;
            label2.Text = "mm";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label3.Location = new System.Drawing.Point(6, 46);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(56, 12);
            label3.TabIndex = 3;
            label3.Text = "コード表示";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(6, 20);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(45, 12);
            label1.TabIndex = 0;
            label1.Text = "バー高さ";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.fontNames);
            this.groupBox1.Controls.Add(this.barChrGap);
            this.groupBox1.Controls.Add(this.nwRatio);
            this.groupBox1.Controls.Add(label6);
            this.groupBox1.Controls.Add(label4);
            this.groupBox1.Controls.Add(label5);
            this.groupBox1.Controls.Add(this.optITF);
            this.groupBox1.Controls.Add(label8);
            this.groupBox1.Controls.Add(label7);
            this.groupBox1.Controls.Add(label2);
            this.groupBox1.Controls.Add(label3);
            this.groupBox1.Controls.Add(this.optPLESSEY);
            this.groupBox1.Controls.Add(this.optCODE128);
            this.groupBox1.Controls.Add(this.chrDisplay);
            this.groupBox1.Controls.Add(this.barHeight);
            this.groupBox1.Controls.Add(label1);
            this.groupBox1.Controls.Add(this.optSTF);
            this.groupBox1.Controls.Add(this.optEANUPC);
            this.groupBox1.Controls.Add(this.chkDigit);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(237, 252);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "一次元 コード";
            // 
            // fontNames
            // 
            this.fontNames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fontNames.DropDownWidth = 180;
            this.fontNames.FormattingEnabled = true;
            this.fontNames.Location = new System.Drawing.Point(100, 69);
            this.fontNames.Name = "fontNames";
            this.fontNames.Size = new System.Drawing.Size(130, 20);
            this.fontNames.Sorted = true;
            this.fontNames.TabIndex = 6;
            this.fontNames.SelectedIndexChanged += new System.EventHandler(this.comboBoxes_SelectedIndexChanged);
            // 
            // barChrGap
            // 
            this.barChrGap.Location = new System.Drawing.Point(100, 120);
            this.barChrGap.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.barChrGap.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.barChrGap.Name = "barChrGap";
            this.barChrGap.Size = new System.Drawing.Size(60, 19);
            this.barChrGap.TabIndex = 10;
            this.barChrGap.Tag = "Codabar, Code39";
            this.barChrGap.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.barChrGap.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.barChrGap.ValueChanged += new System.EventHandler(this.numericUpDowns_ValueChanged);
            // 
            // nwRatio
            // 
            this.nwRatio.DecimalPlaces = 1;
            this.nwRatio.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nwRatio.Location = new System.Drawing.Point(100, 95);
            this.nwRatio.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            65536});
            this.nwRatio.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            65536});
            this.nwRatio.Name = "nwRatio";
            this.nwRatio.Size = new System.Drawing.Size(60, 19);
            this.nwRatio.TabIndex = 8;
            this.nwRatio.Tag = "Codabar, ITF, STF, Code39, MSI, Code11";
            this.nwRatio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nwRatio.Value = new decimal(new int[] {
            25,
            0,
            0,
            65536});
            this.nwRatio.ValueChanged += new System.EventHandler(this.numericUpDowns_ValueChanged);
            // 
            // optITF
            // 
            this.optITF.AutoSize = true;
            this.optITF.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.optITF.Location = new System.Drawing.Point(15, 224);
            this.optITF.Name = "optITF";
            this.optITF.Size = new System.Drawing.Size(71, 16);
            this.optITF.TabIndex = 17;
            this.optITF.Tag = "ITF";
            this.optITF.Text = "ベアラバー";
            this.optITF.UseVisualStyleBackColor = true;
            this.optITF.CheckedChanged += new System.EventHandler(this.checkBoxes_CheckedChanged);
            // 
            // optPLESSEY
            // 
            this.optPLESSEY.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.optPLESSEY.FormattingEnabled = true;
            this.optPLESSEY.Location = new System.Drawing.Point(100, 171);
            this.optPLESSEY.Name = "optPLESSEY";
            this.optPLESSEY.Size = new System.Drawing.Size(130, 20);
            this.optPLESSEY.TabIndex = 14;
            this.optPLESSEY.Tag = "Plessey";
            this.optPLESSEY.SelectedIndexChanged += new System.EventHandler(this.comboBoxes_SelectedIndexChanged);
            // 
            // optCODE128
            // 
            this.optCODE128.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.optCODE128.FormattingEnabled = true;
            this.optCODE128.Location = new System.Drawing.Point(100, 145);
            this.optCODE128.Name = "optCODE128";
            this.optCODE128.Size = new System.Drawing.Size(130, 20);
            this.optCODE128.TabIndex = 12;
            this.optCODE128.Tag = "Code128, EAN128";
            this.optCODE128.SelectedIndexChanged += new System.EventHandler(this.comboBoxes_SelectedIndexChanged);
            // 
            // chrDisplay
            // 
            this.chrDisplay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.chrDisplay.FormattingEnabled = true;
            this.chrDisplay.Location = new System.Drawing.Point(100, 43);
            this.chrDisplay.Name = "chrDisplay";
            this.chrDisplay.Size = new System.Drawing.Size(130, 20);
            this.chrDisplay.TabIndex = 4;
            this.chrDisplay.SelectedIndexChanged += new System.EventHandler(this.comboBoxes_SelectedIndexChanged);
            // 
            // barHeight
            // 
            this.barHeight.Location = new System.Drawing.Point(100, 18);
            this.barHeight.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.barHeight.Name = "barHeight";
            this.barHeight.Size = new System.Drawing.Size(60, 19);
            this.barHeight.TabIndex = 1;
            this.barHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.barHeight.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.barHeight.ValueChanged += new System.EventHandler(this.numericUpDowns_ValueChanged);
            // 
            // optSTF
            // 
            this.optSTF.AutoSize = true;
            this.optSTF.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.optSTF.Location = new System.Drawing.Point(120, 224);
            this.optSTF.Name = "optSTF";
            this.optSTF.Size = new System.Drawing.Size(98, 16);
            this.optSTF.TabIndex = 18;
            this.optSTF.Tag = "STF";
            this.optSTF.Text = "スタート・ストップ";
            this.optSTF.UseVisualStyleBackColor = true;
            this.optSTF.CheckedChanged += new System.EventHandler(this.checkBoxes_CheckedChanged);
            // 
            // optEANUPC
            // 
            this.optEANUPC.AutoSize = true;
            this.optEANUPC.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.optEANUPC.Location = new System.Drawing.Point(15, 202);
            this.optEANUPC.Name = "optEANUPC";
            this.optEANUPC.Size = new System.Drawing.Size(60, 16);
            this.optEANUPC.TabIndex = 15;
            this.optEANUPC.Tag = "EAN13, EAN8, UPCA, UPCE";
            this.optEANUPC.Text = "アドオン";
            this.optEANUPC.UseVisualStyleBackColor = true;
            this.optEANUPC.CheckedChanged += new System.EventHandler(this.checkBoxes_CheckedChanged);
            // 
            // chkDigit
            // 
            this.chkDigit.AutoSize = true;
            this.chkDigit.Location = new System.Drawing.Point(120, 202);
            this.chkDigit.Name = "chkDigit";
            this.chkDigit.Size = new System.Drawing.Size(94, 16);
            this.chkDigit.TabIndex = 16;
            this.chkDigit.Tag = "Codabar, ITF, STF, Code39, MSI";
            this.chkDigit.Text = "チェック デジット";
            this.chkDigit.UseVisualStyleBackColor = true;
            this.chkDigit.CheckedChanged += new System.EventHandler(this.checkBoxes_CheckedChanged);
            // 
            // BarcodeAdPanel1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.Controls.Add(this.groupBox1);
            this.Name = "BarcodeAdPanel1";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(245, 261);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barChrGap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nwRatio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barHeight)).EndInit();
            this.ResumeLayout(false);

      }
		#endregion
	}
}
