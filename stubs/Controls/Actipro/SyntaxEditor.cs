// Stand-in for Actipro's SyntaxEditor (ActiproSoftware.SyntaxEditor), the members CustomCalculationForm uses:
// a Control holding a multi-line TextBox that keeps and edits the text; drag and drop raise PasteDragDrop.
using System;
using System.Windows.Forms;

namespace ActiproSoftware.SyntaxEditor
{
    public enum WordWrapType { WhitespaceOnly }

    public enum DocumentModificationType { Diff }

    public enum PasteDragDropSource { Drag, Drop }

    public class Document { }

    public class PasteDragDropEventArgs : EventArgs
    {
        public IDataObject DataObject { get; set; }
        public PasteDragDropSource Source { get; set; }
        public DragEventArgs DragEventArgs { get; set; }
        public string Text { get; set; }
    }

    public delegate void PasteDragDropEventHandler(object sender, PasteDragDropEventArgs e);

    public class EditorView
    {
        private readonly TextBox textBox;

        internal EditorView(TextBox textBox)
        {
            this.textBox = textBox;
        }

        // Replaces the selection (or inserts at the caret) with the text.
        public void ReplaceSelectedText(DocumentModificationType type, string text)
        {
            textBox.SelectedText = text;
        }
    }

    public class SyntaxEditor : Control
    {
        private readonly TextBox textBox = new TextBox();

        public SyntaxEditor()
        {
            textBox.Multiline = true;
            textBox.ScrollBars = ScrollBars.Vertical;
            textBox.Dock = DockStyle.Fill;
            textBox.DragEnter += (s, e) => OnTextDrag(PasteDragDropSource.Drag, e);
            textBox.DragDrop += (s, e) => OnTextDrag(PasteDragDropSource.Drop, e);
            Controls.Add(textBox);
            SelectedView = new EditorView(textBox);
        }

        public event PasteDragDropEventHandler PasteDragDrop;

        public bool AllowDrag { get; set; }

        public Document Document { get; set; }

        public EditorView SelectedView { get; private set; }

        /// <summary>
        /// The getter always gives WhitespaceOnly, and the setter turns on the TextBox's wrapping
        /// whatever value it receives. The library's property keeps and reports the wrap mode that
        /// was assigned.
        /// </summary>
        public WordWrapType WordWrap
        {
            get { return WordWrapType.WhitespaceOnly; }
            set { textBox.WordWrap = true; }
        }

        public override bool AllowDrop
        {
            get { return textBox.AllowDrop; }
            set { textBox.AllowDrop = value; }
        }

        public override string Text
        {
            get { return textBox.Text; }
            set { textBox.Text = value; }
        }

        private void OnTextDrag(PasteDragDropSource source, DragEventArgs e)
        {
            string text = e.Data.GetDataPresent(DataFormats.Text) ? (string)e.Data.GetData(DataFormats.Text) : String.Empty;
            PasteDragDropEventArgs args = new PasteDragDropEventArgs { DataObject = e.Data, Source = source, DragEventArgs = e, Text = text };
            if (source == PasteDragDropSource.Drag && text.Length > 0)
                e.Effect = DragDropEffects.Copy;
            PasteDragDrop?.Invoke(this, args);
            if (source == PasteDragDropSource.Drop && !String.IsNullOrEmpty(args.Text))
                SelectedView.ReplaceSelectedText(DocumentModificationType.Diff, args.Text);
        }
    }
}
