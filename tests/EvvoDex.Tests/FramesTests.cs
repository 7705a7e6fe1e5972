using System;
using System.Collections;
using System.Globalization;
using System.Threading;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Frames;
using Xunit;

namespace EvvoDex.Tests
{
    /// <summary>
    /// A text part for frames to hold, as the program's FieldText does: it records the data the frame
    /// pushes into it. Regist accepts only public top-level types.
    /// </summary>
    public class FramesTestTextPart : PartsBase, IFrameInternalParts
    {
        public string LastData;
        public ArrayList Names;
        public ArrayList Datas;

        public FrameTypes FrameType { get { return FrameTypes.Text; } }
        public string Data { set { LastData = value; } }
        public string ColumnTitle { set { } }
        public ArrayList FieldNames { get { return Names; } set { Names = value; } }
        public ArrayList FieldDatas { get { return Datas; } set { Datas = value; } }
        public void UpdateData(string data) { LastData = data; }
        public override PartsBase Clone() { return new FramesTestTextPart(); }
    }

    [Collection("License")]
    public class FramesTests
    {
        private sealed class Licensed : IDisposable
        {
            private readonly bool _frameBase = ProtectKeys.License.FrameBase;
            private readonly bool _numberBase = ProtectKeys.License.NumberBase;
            private readonly bool _numberFrame = ProtectKeys.License.NumberFrame;
            private readonly bool _dateBase = ProtectKeys.License.DateBase;
            private readonly bool _dataFrame = ProtectKeys.License.DataFrame;
            private readonly CultureInfo _culture = Thread.CurrentThread.CurrentCulture;

            public Licensed(CultureInfo culture = null)
            {
                ProtectKeys.License.FrameBase = true;
                ProtectKeys.License.NumberBase = true;
                ProtectKeys.License.NumberFrame = true;
                ProtectKeys.License.DateBase = true;
                ProtectKeys.License.DataFrame = true;
                Thread.CurrentThread.CurrentCulture = culture ?? CultureInfo.InvariantCulture;
            }

            public void Dispose()
            {
                ProtectKeys.License.FrameBase = _frameBase;
                ProtectKeys.License.NumberBase = _numberBase;
                ProtectKeys.License.NumberFrame = _numberFrame;
                ProtectKeys.License.DateBase = _dateBase;
                ProtectKeys.License.DataFrame = _dataFrame;
                Thread.CurrentThread.CurrentCulture = _culture;
            }
        }

        /// <summary>A frame made as ImportParts makes it: text part registered, type DataObject.</summary>
        private static FramesTestTextPart Fill(FrameBase frame)
        {
            Assert.True(frame.Regist(typeof(FramesTestTextPart)));
            Assert.False(frame.Regist(typeof(string)));
            frame.FrameType = FrameTypes.DataObject;
            return (FramesTestTextPart)frame.InternalParts;
        }

        [Fact]
        public void NumberFrameCountsUpPerPage()
        {
            using (new Licensed())
            {
                NumberFrame frame = new NumberFrame();
                FramesTestTextPart text = Fill(frame);
                frame.Initial = 1;
                frame.Increment = 1;
                frame.ZeroFill = true;
                frame.IntegralDigits = 4;
                frame.PrefixText = "No.";
                Assert.Equal("No.0001", text.LastData);

                // Page.ResetNumberingIndex moves the page index of the frame's own pages.
                frame.FramePages = new FramePages().Clone();
                frame.FramePages.PageIndex = 9;
                Assert.Equal("No.0010", text.LastData);
                frame.Increment = 5;
                Assert.Equal("No.0046", text.LastData);

                // A frame whose pages were replaced no longer follows the old ones.
                FramePages old = frame.FramePages;
                frame.FramePages = new FramePages();
                old.PageIndex = 3;
                Assert.Equal("No.0001", text.LastData);

                // With no page (index -1) the frame's own Index picks the number.
                frame.Index = 2;
                frame.FramePages.PageIndex = -1;
                Assert.Equal("No.0011", text.LastData);

                // A copy shares the pages and keeps the numbering.
                NumberFrame copy = (NumberFrame)frame.Clone();
                frame.FramePages.PageIndex = 1;
                Assert.Equal("No.0006", copy.Text);
            }
        }

        [Fact]
        public void NumberBaseHexadecimalAndGroupingExcludeEachOther()
        {
            using (new Licensed())
            {
                NumberBase number = new NumberBase();
                number.Initial = 250;
                number.Increment = 5;
                number.Index = 2;
                number.IntegralDigits = 6;
                number.ZeroFill = true;
                number.Hexadecimal = true;
                Assert.Equal("000104", number.Text);
                number.Increment = -300;
                Assert.Equal("FFFFFFFFFFFFFEA2", number.Text);

                // Grouping switches hex and zero fill off; the fraction rounds to DecimalDigits.
                number.Initial = 1234567.891;
                number.Increment = 0;
                number.ThousandsSeparator = true;
                Assert.False(number.Hexadecimal);
                Assert.False(number.ZeroFill);
                number.DecimalDigits = 2;
                Assert.Equal("1,234,567.89", number.Text);

                // Hex drops the fraction digits and the grouping again.
                number.Hexadecimal = true;
                Assert.Equal(0, number.DecimalDigits);
                Assert.False(number.ThousandsSeparator);
                Assert.Equal("12D687", number.Text);

                // Digit counts outside the configured range are refused.
                Assert.Throws<ArgumentOutOfRangeException>(() => number.IntegralDigits = 0);
                Assert.Throws<ArgumentOutOfRangeException>(() => number.DecimalDigits = -1);
                Assert.Throws<ArgumentOutOfRangeException>(() => number.IntegralDigits = 17);
            }
        }

        [Fact]
        public void NumberZeroFillPadsAfterTheSign()
        {
            using (new Licensed())
            {
                NumberBase number = new NumberBase();
                number.ZeroFill = true;
                number.IntegralDigits = 5;
                number.Initial = -12;
                Assert.Equal("-00012", number.Text);

                // Only the integral digits count.
                number.DecimalDigits = 1;
                number.Initial = 3.46;
                Assert.Equal("00003.5", number.Text);
            }

            // A culture that writes negatives in parentheses: zeros go inside them, and a
            // positive number is padded from the front.
            CultureInfo parentheses = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            parentheses.NumberFormat.NumberNegativePattern = 0;
            using (new Licensed(parentheses))
            {
                NumberBase number = new NumberBase();
                number.ZeroFill = true;
                number.IntegralDigits = 5;
                number.Initial = -12;
                Assert.Equal("(00012)", number.Text);
                number.DecimalDigits = 1;
                number.Initial = -12.5;
                Assert.Equal("(00012.5)", number.Text);
                number.Initial = 12;
                Assert.Equal("00012.0", number.Text);
            }
        }

        [Fact]
        public void DateBaseFormatsValueNowAndOffset()
        {
            using (new Licensed())
            {
                DateBase date = new DateBase();
                FramesTestTextPart text = Fill(date);
                date.DateTime = new DateTime(2024, 1, 31, 13, 5, 9);

                // No format chosen yet: the general date and time pattern.
                Assert.Equal("01/31/2024 13:05:09", text.LastData);
                date.Format = "yyyy/MM/dd";
                Assert.Equal("2024/01/31", text.LastData);
                date.Format = "yyyy'年'M'月'd'日' HH:mm";
                Assert.Equal("2024年1月31日 13:05", text.LastData);
                Assert.Throws<ArgumentNullException>(() => date.Format = string.Empty);

                // Offsets apply only when chosen: years, then months (to the month's end), then days.
                date.Format = "yyyy/MM/dd";
                date.OffsetMonths = 1;
                Assert.Equal("2024/01/31", text.LastData);
                date.DateTimeSpecified = DateTimeSpecified.Offset;
                Assert.Equal("2024/02/29", text.LastData);
                date.OffsetYears = 1;
                date.OffsetDays = 1;
                Assert.Equal("2025/03/01", text.LastData);
                Assert.Throws<ArgumentOutOfRangeException>(() => date.OffsetYears = 9000);
                Assert.Equal(1, date.OffsetYears);

                // The settings page's "current" shows the time of drawing, not the stored value.
                date.DateTimeSpecified = DateTimeSpecified.Current;
                date.Format = "yyyyMMddHH";
                DateTime before = DateTime.Now;
                string shown = date.Text;
                DateTime after = DateTime.Now;
                Assert.Contains(shown, new[] { before.ToString("yyyyMMddHH"), after.ToString("yyyyMMddHH") });
            }
        }

        [Fact]
        public void DataFrameShowsItsColumnOnTheCurrentPage()
        {
            using (new Licensed())
            {
                FrameTable table = new FrameTable();
                string[] first = new string[64];
                string[] second = new string[64];
                first[1] = "山田";
                second[1] = "佐藤";
                table.AddRow(first);
                table.AddRow(second);

                DataFrame frame = new DataFrame();
                FramesTestTextPart text = Fill(frame);
                frame.FrameTable = table;
                // Captions start at the first data column: column 4 is the second, " B".
                frame.ColumnName = table.DataTable.Columns[4].Caption;
                Assert.Equal(" B", frame.ColumnName);
                Assert.Equal("山田", text.LastData);
                Assert.Equal(64, text.FieldDatas.Count);
                Assert.Equal(" A", text.FieldNames[0]);

                // The print manager moves the page of the table.
                table.PageIndex = 1;
                Assert.Equal("佐藤", text.LastData);

                // A caption no column has shows nothing.
                frame.ColumnName = "ZZZ";
                Assert.Equal(string.Empty, text.LastData);
            }
        }

        [Fact]
        public void NumberFrameRefusedWithoutItsLicence()
        {
            using (new Licensed())
            {
                ProtectKeys.License.NumberFrame = false;
                Assert.Throws<NotSupportedException>(() => new NumberFrame());
            }
        }
    }
}
