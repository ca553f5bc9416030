namespace ImportRezerwacji.View
{
    partial class FmImportRezerwacji
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnContractor = new System.Windows.Forms.Button();
            this.btnBookOrder = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnPath = new System.Windows.Forms.Button();
            this.txtPath = new System.Windows.Forms.TextBox();
            this.lblCsv = new System.Windows.Forms.Label();
            this.lblContractor = new System.Windows.Forms.Label();
            this.clvOrders = new SelroTro.Komponenty.TreeList.ContainerListView();
            this.gbBrak = new System.Windows.Forms.GroupBox();
            this.rbBezAkcji = new System.Windows.Forms.RadioButton();
            this.rbSprzedazUtracona = new System.Windows.Forms.RadioButton();
            this.rbZamowienieOczekujace = new System.Windows.Forms.RadioButton();
            this.ComboboxMagazyn = new System.Windows.Forms.ComboBox();
            this.LabelMagazynOpis = new System.Windows.Forms.Label();
            this.lbResult = new System.Windows.Forms.ListBox();
            this.btnResult = new System.Windows.Forms.Button();
            this.btnSaveResult = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnNewImport = new System.Windows.Forms.Button();
            this.gbBrak.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnContractor
            // 
            this.btnContractor.Location = new System.Drawing.Point(274, 65);
            this.btnContractor.Name = "btnContractor";
            this.btnContractor.Size = new System.Drawing.Size(127, 23);
            this.btnContractor.TabIndex = 0;
            this.btnContractor.Text = "Kontrahent techniczny";
            this.btnContractor.UseVisualStyleBackColor = true;
            this.btnContractor.Click += new System.EventHandler(this.btnContractor_Click);
            // 
            // btnBookOrder
            // 
            this.btnBookOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBookOrder.Location = new System.Drawing.Point(911, 693);
            this.btnBookOrder.Name = "btnBookOrder";
            this.btnBookOrder.Size = new System.Drawing.Size(75, 23);
            this.btnBookOrder.TabIndex = 1;
            this.btnBookOrder.Text = "Rezerwuj";
            this.btnBookOrder.UseVisualStyleBackColor = true;
            this.btnBookOrder.Click += new System.EventHandler(this.btnBookOrder_Click);
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(263, 24);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(75, 23);
            this.btnImport.TabIndex = 2;
            this.btnImport.Text = "Import";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnPath
            // 
            this.btnPath.Location = new System.Drawing.Point(221, 25);
            this.btnPath.Name = "btnPath";
            this.btnPath.Size = new System.Drawing.Size(36, 23);
            this.btnPath.TabIndex = 3;
            this.btnPath.Text = "...";
            this.btnPath.UseVisualStyleBackColor = true;
            this.btnPath.Click += new System.EventHandler(this.btnPath_Click);
            // 
            // txtPath
            // 
            this.txtPath.Location = new System.Drawing.Point(12, 27);
            this.txtPath.Name = "txtPath";
            this.txtPath.Size = new System.Drawing.Size(203, 20);
            this.txtPath.TabIndex = 5;
            // 
            // lblCsv
            // 
            this.lblCsv.AutoSize = true;
            this.lblCsv.Location = new System.Drawing.Point(9, 11);
            this.lblCsv.Name = "lblCsv";
            this.lblCsv.Size = new System.Drawing.Size(48, 13);
            this.lblCsv.TabIndex = 6;
            this.lblCsv.Text = "Plik CSV";
            // 
            // lblContractor
            // 
            this.lblContractor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblContractor.Location = new System.Drawing.Point(12, 67);
            this.lblContractor.Name = "lblContractor";
            this.lblContractor.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblContractor.Size = new System.Drawing.Size(256, 18);
            this.lblContractor.TabIndex = 7;
            this.lblContractor.Text = "Brak";
            // 
            // clvOrders
            // 
            this.clvOrders.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.clvOrders.BackColorAlternating = System.Drawing.Color.AliceBlue;
            this.clvOrders.DefaultItemHeight = 28;
            this.clvOrders.FilterStronicowanieObslugaWewnetrzna = false;
            this.clvOrders.FilterTextBox = null;
            this.clvOrders.GridLineColor = System.Drawing.Color.Silver;
            this.clvOrders.GridLines = SelroTro.Komponenty.TreeList.GridLines.Both;
            this.clvOrders.InactiveColors = false;
            this.clvOrders.KonfigurujKolumny = true;
            this.clvOrders.Location = new System.Drawing.Point(12, 147);
            this.clvOrders.Name = "clvOrders";
            this.clvOrders.RozmiarStrony = 50;
            this.clvOrders.Size = new System.Drawing.Size(973, 537);
            this.clvOrders.TabIndex = 8;
            this.clvOrders.ToolTipNaCalejKolumnie = false;
            this.clvOrders.VScrollBarValue = 0;
            this.clvOrders.DoubleClick += new System.EventHandler(this.clvOrders_DoubleClick);
            // 
            // gbBrak
            // 
            this.gbBrak.Controls.Add(this.rbBezAkcji);
            this.gbBrak.Controls.Add(this.rbSprzedazUtracona);
            this.gbBrak.Controls.Add(this.rbZamowienieOczekujace);
            this.gbBrak.Location = new System.Drawing.Point(451, 12);
            this.gbBrak.Name = "gbBrak";
            this.gbBrak.Size = new System.Drawing.Size(217, 126);
            this.gbBrak.TabIndex = 27;
            this.gbBrak.TabStop = false;
            this.gbBrak.Text = "w przypadku braku stanu";
            this.gbBrak.Visible = false;
            // 
            // rbBezAkcji
            // 
            this.rbBezAkcji.AutoSize = true;
            this.rbBezAkcji.Location = new System.Drawing.Point(24, 78);
            this.rbBezAkcji.Name = "rbBezAkcji";
            this.rbBezAkcji.Size = new System.Drawing.Size(67, 17);
            this.rbBezAkcji.TabIndex = 2;
            this.rbBezAkcji.Text = "bez akcji";
            this.rbBezAkcji.UseVisualStyleBackColor = true;
            // 
            // rbSprzedazUtracona
            // 
            this.rbSprzedazUtracona.AutoSize = true;
            this.rbSprzedazUtracona.Location = new System.Drawing.Point(24, 51);
            this.rbSprzedazUtracona.Name = "rbSprzedazUtracona";
            this.rbSprzedazUtracona.Size = new System.Drawing.Size(112, 17);
            this.rbSprzedazUtracona.TabIndex = 1;
            this.rbSprzedazUtracona.TabStop = true;
            this.rbSprzedazUtracona.Text = "sprzedaz utracona";
            this.rbSprzedazUtracona.UseVisualStyleBackColor = true;
            // 
            // rbZamowienieOczekujace
            // 
            this.rbZamowienieOczekujace.AutoSize = true;
            this.rbZamowienieOczekujace.Checked = true;
            this.rbZamowienieOczekujace.Location = new System.Drawing.Point(24, 24);
            this.rbZamowienieOczekujace.Name = "rbZamowienieOczekujace";
            this.rbZamowienieOczekujace.Size = new System.Drawing.Size(138, 17);
            this.rbZamowienieOczekujace.TabIndex = 0;
            this.rbZamowienieOczekujace.TabStop = true;
            this.rbZamowienieOczekujace.Text = "zamowienie oczekujace";
            this.rbZamowienieOczekujace.UseVisualStyleBackColor = true;
            // 
            // ComboboxMagazyn
            // 
            this.ComboboxMagazyn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboboxMagazyn.FormattingEnabled = true;
            this.ComboboxMagazyn.Location = new System.Drawing.Point(12, 110);
            this.ComboboxMagazyn.Name = "ComboboxMagazyn";
            this.ComboboxMagazyn.Size = new System.Drawing.Size(146, 21);
            this.ComboboxMagazyn.TabIndex = 29;
            // 
            // LabelMagazynOpis
            // 
            this.LabelMagazynOpis.AutoSize = true;
            this.LabelMagazynOpis.Location = new System.Drawing.Point(12, 94);
            this.LabelMagazynOpis.Name = "LabelMagazynOpis";
            this.LabelMagazynOpis.Size = new System.Drawing.Size(49, 13);
            this.LabelMagazynOpis.TabIndex = 28;
            this.LabelMagazynOpis.Text = "magazyn";
            // 
            // lbResult
            // 
            this.lbResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbResult.Location = new System.Drawing.Point(12, 147);
            this.lbResult.Name = "lbResult";
            this.lbResult.Size = new System.Drawing.Size(974, 537);
            this.lbResult.TabIndex = 30;
            this.lbResult.Visible = false;
            // 
            // btnResult
            // 
            this.btnResult.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnResult.Enabled = false;
            this.btnResult.Location = new System.Drawing.Point(12, 695);
            this.btnResult.Name = "btnResult";
            this.btnResult.Size = new System.Drawing.Size(126, 21);
            this.btnResult.TabIndex = 31;
            this.btnResult.Tag = "true";
            this.btnResult.Text = "Pokaż podsumowanie";
            this.btnResult.UseVisualStyleBackColor = true;
            this.btnResult.Click += new System.EventHandler(this.btnResult_Click);
            // 
            // btnSaveResult
            // 
            this.btnSaveResult.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSaveResult.Enabled = false;
            this.btnSaveResult.Location = new System.Drawing.Point(144, 695);
            this.btnSaveResult.Name = "btnSaveResult";
            this.btnSaveResult.Size = new System.Drawing.Size(88, 21);
            this.btnSaveResult.TabIndex = 32;
            this.btnSaveResult.Text = "Zapisz do pliku";
            this.btnSaveResult.UseVisualStyleBackColor = true;
            this.btnSaveResult.Click += new System.EventHandler(this.btnSaveResult_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.LemonChiffon;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Location = new System.Drawing.Point(484, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(452, 129);
            this.panel1.TabIndex = 36;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 74);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(239, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "NIP może być pusty lub zawierać numer (10 cyfr).";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(17, 54);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(418, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Kolumna \"DOCELOWO\" może zawierać TYLKO jeden znak F- Faktura lub G -Paragon.";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label3.ForeColor = System.Drawing.Color.Maroon;
            this.label3.Location = new System.Drawing.Point(15, 31);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(332, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "PREFIKS;INDEKS;CENA;ILOSC;UWAGI;DOCELOWO;NIP";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(192, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Plik powinien zawierać wiersze postaci:";
            // 
            // btnNewImport
            // 
            this.btnNewImport.Location = new System.Drawing.Point(344, 24);
            this.btnNewImport.Name = "btnNewImport";
            this.btnNewImport.Size = new System.Drawing.Size(75, 23);
            this.btnNewImport.TabIndex = 37;
            this.btnNewImport.Text = "Wyczyść";
            this.btnNewImport.UseVisualStyleBackColor = true;
            this.btnNewImport.Click += new System.EventHandler(this.btnNewImport_Click);
            // 
            // FmImportRezerwacji
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(997, 727);
            this.Controls.Add(this.btnNewImport);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnSaveResult);
            this.Controls.Add(this.btnResult);
            this.Controls.Add(this.gbBrak);
            this.Controls.Add(this.ComboboxMagazyn);
            this.Controls.Add(this.LabelMagazynOpis);
            this.Controls.Add(this.lblContractor);
            this.Controls.Add(this.lblCsv);
            this.Controls.Add(this.txtPath);
            this.Controls.Add(this.btnPath);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.btnBookOrder);
            this.Controls.Add(this.btnContractor);
            this.Controls.Add(this.lbResult);
            this.Controls.Add(this.clvOrders);
            this.Name = "FmImportRezerwacji";
            this.Text = "Import Rezerwacji";
            this.gbBrak.ResumeLayout(false);
            this.gbBrak.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnContractor;
        private System.Windows.Forms.Button btnBookOrder;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Button btnPath;
        private System.Windows.Forms.TextBox txtPath;
        private System.Windows.Forms.Label lblCsv;
        private System.Windows.Forms.Label lblContractor;
        private SelroTro.Komponenty.TreeList.ContainerListView clvOrders;
        private System.Windows.Forms.GroupBox gbBrak;
        private System.Windows.Forms.RadioButton rbBezAkcji;
        private System.Windows.Forms.RadioButton rbSprzedazUtracona;
        private System.Windows.Forms.RadioButton rbZamowienieOczekujace;
        private System.Windows.Forms.ComboBox ComboboxMagazyn;
        private System.Windows.Forms.Label LabelMagazynOpis;
        private System.Windows.Forms.ListBox lbResult;
        private System.Windows.Forms.Button btnResult;
        private System.Windows.Forms.Button btnSaveResult;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnNewImport;
    }
}
