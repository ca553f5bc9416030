// Stand-in for the ERP host's list component: a Windows Forms ListView in Details view, inside a
// control that also holds the controls shown over its cells (ItemControl).
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SelroTro.Komponenty.TreeList
{
    public enum GridLines { None, Horizontal, Both }

    public class ContainerListView : UserControl
    {
        internal readonly ListView Lista = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false };
        private GridLines gridLines;

        public ContainerListView()
        {
            Items = new ContainerListViewItemCollection(this);
            BackColor = SystemColors.Window;
            Lista.DoubleClick += (sender, e) => OnDoubleClick(e);
            Lista.Layout += (sender, e) => UlozKontrolki();
            Lista.ColumnWidthChanged += (sender, e) => UlozKontrolki();
            Controls.Add(Lista);
        }

        public ContainerListViewItemCollection Items { get; }
        public ListView.ColumnHeaderCollection Columns => Lista.Columns;
        public ListView.SelectedListViewItemCollection SelectedItems => Lista.SelectedItems;
        public Color BackColorAlternating { get; set; }
        public Color GridLineColor { get; set; }
        public bool FilterStronicowanieObslugaWewnetrzna { get; set; }
        public TextBox FilterTextBox { get; set; }
        public bool InactiveColors { get; set; }
        public bool KonfigurujKolumny { get; set; }
        public int RozmiarStrony { get; set; }
        public bool ToolTipNaCalejKolumnie { get; set; }
        public int VScrollBarValue { get; set; }

        public GridLines GridLines
        {
            get { return gridLines; }
            set { gridLines = value; Lista.GridLines = value != GridLines.None; }
        }

        /// <summary>Row height, set through an image list of blank images that tall.</summary>
        public int DefaultItemHeight
        {
            get { return Lista.SmallImageList?.ImageSize.Height ?? 0; }
            set { Lista.SmallImageList = new ImageList { ImageSize = new Size(1, value) }; }
        }

        public void BeginUpdate()
        {
            Lista.BeginUpdate();
        }

        public void EndUpdate()
        {
            Lista.EndUpdate();
            UlozKontrolki();
        }

        /// <summary>The cells that show a control.</summary>
        internal IEnumerable<ContainerListViewSubItem> KomorkiZKontrolka => Lista.Items.Cast<ContainerListViewItem>().SelectMany(i => i.SubItems).Where(s => s.ItemControl != null);

        /// <summary>Puts each ItemControl over its cell.</summary>
        private void UlozKontrolki()
        {
            foreach (ContainerListViewSubItem sub in KomorkiZKontrolka)
            {
                sub.ItemControl.Bounds = RectangleToClient(Lista.RectangleToScreen(sub.Bounds));
            }
        }
    }

    public static class KolumnyListy
    {
        /// <summary>Adds a column whose text is aligned as the content alignment says across it.</summary>
        public static ColumnHeader Add(this ListView.ColumnHeaderCollection kolumny, string text, int width, ContentAlignment align)
        {
            string strona = align.ToString();
            return kolumny.Add(text, width, strona.EndsWith("Center") ? HorizontalAlignment.Center : strona.EndsWith("Right") ? HorizontalAlignment.Right : HorizontalAlignment.Left);
        }
    }

    public class ContainerListViewItemCollection
    {
        private readonly ContainerListView lista;

        internal ContainerListViewItemCollection(ContainerListView lista)
        {
            this.lista = lista;
        }

        /// <summary>Adds a row with one sub-item per column; every other row takes the alternating
        /// colour.</summary>
        public ContainerListViewItem Add(string text)
        {
            ListView.ListViewItemCollection wiersze = lista.Lista.Items;
            ContainerListViewItem item = new ContainerListViewItem(text, lista.Columns.Count);
            if (wiersze.Count % 2 == 1)
            {
                item.BackColor = lista.BackColorAlternating;
            }
            wiersze.Add(item);
            return item;
        }

        /// <summary>Removes every row and the controls shown in its cells.</summary>
        public void Clear()
        {
            foreach (ContainerListViewSubItem sub in lista.KomorkiZKontrolka)
            {
                lista.Controls.Remove(sub.ItemControl);
                sub.ItemControl.Dispose();
            }
            lista.Lista.Items.Clear();
        }
    }

    public class ContainerListViewItem : ListViewItem
    {
        internal ContainerListViewItem(string text, int kolumny)
            : base(text)
        {
            while (base.SubItems.Count < kolumny)
            {
                base.SubItems.Add("");
            }
            SubItems = base.SubItems.Cast<ListViewSubItem>().Select(s => new ContainerListViewSubItem(this, s)).ToList();
        }

        public new List<ContainerListViewSubItem> SubItems { get; }
    }

    public class ContainerListViewSubItem
    {
        private readonly ContainerListViewItem item;
        private readonly ListViewItem.ListViewSubItem komorka;
        private Control itemControl;

        internal ContainerListViewSubItem(ContainerListViewItem item, ListViewItem.ListViewSubItem komorka)
        {
            this.item = item;
            this.komorka = komorka;
        }

        public string Text
        {
            get { return komorka.Text; }
            set { komorka.Text = value; }
        }

        internal Rectangle Bounds => komorka.Bounds;

        /// <summary>A control shown over the cell, as a child of the list's Controls.</summary>
        public Control ItemControl
        {
            get { return itemControl; }
            set
            {
                itemControl = value;
                item.ListView.Parent.Controls.Add(value);
                value.BringToFront();
            }
        }
    }
}
