// Stand-in for CommonCustomControlLib's check box, radio button, text box and splitter (the maker's UI library): standard controls with the maker's style properties.
using System;
using System.Windows.Forms;

namespace CommonCustomControlLib
{
    public class CustomCheckBox : CheckBox
    {
        public static class CheckBoxStyle { public const int LARGE = 1; }

        public int Style { get; set; }
    }

    public class CustomCheckBoxEx : CustomCheckBox
    {
        public static class STYLE { public const int DEFAULT = 0; }
    }

    public class CustomRadioButtonEx : RadioButton
    {
        public int Style { get; set; }
    }

    public class CustomTextBox : TextBox
    {
        public static class STYLE { public const int DEFAULT = 0; }
        public static class TextBoxStyle { public const int LOGIN = 1; }

        public int Style { get; set; }
    }

    public class CustomTextBoxEx : CustomTextBox
    {
        public int BackAlpha { get; set; }
        public string CharacterSet { get; set; }
        public int HorizontalMargin { get; set; }

        public bool MultiLine
        {
            get { return Multiline; }
            set { Multiline = value; }
        }

        public bool UpperCaseOnly
        {
            get { return CharacterCasing == CharacterCasing.Upper; }
            set { CharacterCasing = value ? CharacterCasing.Upper : CharacterCasing.Normal; }
        }

        public TextBox txtBox
        {
            get { return this; }
        }
    }

    // A split container that keeps the wanted splitter distance and the largest size of Panel2 across resizes.
    public class CustomSplitter : SplitContainer
    {
        private int m_nDistance;

        public int Panel2MaxSize { get; set; }

        public int _SplitterDistance
        {
            get { return m_nDistance; }
            set { m_nDistance = value; ApplyDistance(); }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            ApplyDistance();
        }

        private void ApplyDistance()
        {
            int nSize = (Orientation == Orientation.Vertical ? Width : Height) - SplitterWidth;
            int nDistance = Panel2MaxSize > 0 ? Math.Max(m_nDistance, nSize - Panel2MaxSize) : m_nDistance;
            if (nDistance >= Panel1MinSize && nDistance <= nSize - Panel2MinSize)
                SplitterDistance = nDistance;
        }
    }
}
