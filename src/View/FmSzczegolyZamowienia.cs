/*
 * Form that lists the articles of one import order. The order constructor asks ViewBuilder for the
 * detail columns and then fills one row per article. The list width follows the form width on
 * every resize.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ImportRezerwacji.Entity;
using SelroTro.Komponenty.TreeList;
using SelroTro.ObiektyDanych;
using SelroTro.Ogolne;

namespace ImportRezerwacji.View
{
	public class FmSzczegolyZamowienia : Form
	{
		/// <summary>
		/// Subitem positions; they must follow the order of ViewBuilder's detail columns: Prefiks,
		/// Indeks, Nazwa, Ilość, Cena.
		/// </summary>
		private enum ColumnOrder
		{
			PREFIX,
			INDEX,
			NAME,
			QUANTITY,
			PRICE
		}

		private ViewBuilder viewBuilder;

		private IContainer components;

		private ContainerListView clvDetails;

		private Button btnClose;

		public FmSzczegolyZamowienia()
		{
			InitializeComponent();
			viewBuilder = new ViewBuilder();
			// Called directly so the list gets its width before the first Resize event; the list
			// is kept 40 px narrower than the form.
			FmSzczegolyZamowienia_Resize(null, null);
		}

		/// <summary>
		/// this() runs first, so viewBuilder exists before the columns are built.
		/// </summary>
		public FmSzczegolyZamowienia(ImportOrder importOrder)
			: this()
		{
			viewBuilder.BuildColumns(clvDetails, ViewBuilder.ListType.DETAILS);
			FillList(importOrder);
		}

		/// <summary>
		/// Replaces the whole list with one row per article, none for a null article list; the small
		/// progress window stays open until all rows are added.
		/// </summary>
		internal void FillList(ImportOrder order)
		{
			FmProgressMaly fmProgressMaly = new FmProgressMaly();
			fmProgressMaly.Pokaz();
			clvDetails.BeginUpdate();
			clvDetails.Items.Clear();
			foreach (ArticleImport article in order.Articles ?? new List<ArticleImport>())
			{
				ContainerListViewItem item = clvDetails.Items.Add("");
				item.SubItems[(int)ColumnOrder.PREFIX].Text = article.Prefix;
				item.SubItems[(int)ColumnOrder.INDEX].Text = article.Index;
				item.SubItems[(int)ColumnOrder.NAME].Text = article.Name;
				item.SubItems[(int)ColumnOrder.QUANTITY].Text = article.Quantity.ToString();
				item.SubItems[(int)ColumnOrder.PRICE].Text = article.Price.ToString();
			}
			clvDetails.EndUpdate();
			fmProgressMaly.Zamknij();
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void FmSzczegolyZamowienia_Resize(object sender, EventArgs e)
		{
			clvDetails.Width = Width - 40;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			clvDetails = new ContainerListView();
			btnClose = new Button();
			SuspendLayout();
			clvDetails.BackColorAlternating = Color.AliceBlue;
			clvDetails.DefaultItemHeight = 20;
			clvDetails.FilterStronicowanieObslugaWewnetrzna = false;
			clvDetails.FilterTextBox = null;
			clvDetails.GridLines = GridLines.Both;
			clvDetails.InactiveColors = false;
			clvDetails.Location = new Point(12, 12);
			clvDetails.Name = "clvDetails";
			clvDetails.RozmiarStrony = 50;
			clvDetails.Size = new Size(776, 388);
			clvDetails.TabIndex = 0;
			clvDetails.ToolTipNaCalejKolumnie = false;
			clvDetails.VScrollBarValue = 0;
			btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			btnClose.Location = new Point(682, 414);
			btnClose.Name = "btnClose";
			btnClose.Size = new Size(106, 24);
			btnClose.TabIndex = 1;
			btnClose.Text = "Zamknij";
			btnClose.UseVisualStyleBackColor = true;
			btnClose.Click += btnClose_Click;
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(800, 450);
			Controls.Add(btnClose);
			Controls.Add(clvDetails);
			Name = "FmSzczegolyZamowienia";
			ShowIcon = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Szczegóły zamówienia";
			Resize += FmSzczegolyZamowienia_Resize;
			ResumeLayout(false);
		}
	}
}
