using System;

namespace ExMrp
{
    partial class ExMRP
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExMRP));
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.TB_LAMP = new System.Windows.Forms.TextBox();
            this.TB_Message = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.GB_EX = new System.Windows.Forms.GroupBox();
            this.NUD7 = new System.Windows.Forms.NumericUpDown();
            this.NUD6 = new System.Windows.Forms.NumericUpDown();
            this.NUD5 = new System.Windows.Forms.NumericUpDown();
            this.NUD4 = new System.Windows.Forms.NumericUpDown();
            this.NUD2 = new System.Windows.Forms.NumericUpDown();
            this.NUD3 = new System.Windows.Forms.NumericUpDown();
            this.NUD1 = new System.Windows.Forms.NumericUpDown();
            this.LB_kouba = new System.Windows.Forms.Label();
            this.LB_sei = new System.Windows.Forms.Label();
            this.LB_zais = new System.Windows.Forms.Label();
            this.LB_zai = new System.Windows.Forms.Label();
            this.LB_cal = new System.Windows.Forms.Label();
            this.LB_kou = new System.Windows.Forms.Label();
            this.LB_hin = new System.Windows.Forms.Label();
            this.BT_MRPstart = new System.Windows.Forms.Button();
            this.BT_exit = new System.Windows.Forms.Button();
            this.BT_open = new System.Windows.Forms.Button();
            this.TB_file = new System.Windows.Forms.TextBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.TB_description2 = new System.Windows.Forms.TextBox();
            this.TB_description = new System.Windows.Forms.TextBox();
            this.BT_entry = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.TB_licence = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.BT_release = new System.Windows.Forms.Button();
            this.TB_licensecode = new System.Windows.Forms.TextBox();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.GB_EX.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NUD7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD1)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(500, 325);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.White;
            this.tabPage1.Controls.Add(this.panel2);
            this.tabPage1.Controls.Add(this.panel1);
            this.tabPage1.Location = new System.Drawing.Point(4, 24);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(492, 297);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "MRP計算";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.TB_LAMP);
            this.panel2.Controls.Add(this.TB_Message);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 129);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(486, 165);
            this.panel2.TabIndex = 6;
            // 
            // TB_LAMP
            // 
            this.TB_LAMP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.TB_LAMP.BackColor = System.Drawing.SystemColors.Control;
            this.TB_LAMP.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TB_LAMP.CausesValidation = false;
            this.TB_LAMP.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.TB_LAMP.ForeColor = System.Drawing.Color.DimGray;
            this.TB_LAMP.Location = new System.Drawing.Point(407, 3);
            this.TB_LAMP.Margin = new System.Windows.Forms.Padding(0);
            this.TB_LAMP.Name = "TB_LAMP";
            this.TB_LAMP.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.TB_LAMP.Size = new System.Drawing.Size(55, 16);
            this.TB_LAMP.TabIndex = 22;
            this.TB_LAMP.TabStop = false;
            // 
            // TB_Message
            // 
            this.TB_Message.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TB_Message.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.TB_Message.Location = new System.Drawing.Point(0, 0);
            this.TB_Message.Multiline = true;
            this.TB_Message.Name = "TB_Message";
            this.TB_Message.ReadOnly = true;
            this.TB_Message.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.TB_Message.Size = new System.Drawing.Size(486, 165);
            this.TB_Message.TabIndex = 4;
            this.TB_Message.TabStop = false;
            this.TB_Message.Text = resources.GetString("TB_Message.Text");
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel1.Controls.Add(this.GB_EX);
            this.panel1.Controls.Add(this.BT_MRPstart);
            this.panel1.Controls.Add(this.BT_exit);
            this.panel1.Controls.Add(this.BT_open);
            this.panel1.Controls.Add(this.TB_file);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(486, 126);
            this.panel1.TabIndex = 5;
            // 
            // GB_EX
            // 
            this.GB_EX.BackColor = System.Drawing.Color.LightSteelBlue;
            this.GB_EX.Controls.Add(this.NUD7);
            this.GB_EX.Controls.Add(this.NUD6);
            this.GB_EX.Controls.Add(this.NUD5);
            this.GB_EX.Controls.Add(this.NUD4);
            this.GB_EX.Controls.Add(this.NUD2);
            this.GB_EX.Controls.Add(this.NUD3);
            this.GB_EX.Controls.Add(this.NUD1);
            this.GB_EX.Controls.Add(this.LB_kouba);
            this.GB_EX.Controls.Add(this.LB_sei);
            this.GB_EX.Controls.Add(this.LB_zais);
            this.GB_EX.Controls.Add(this.LB_zai);
            this.GB_EX.Controls.Add(this.LB_cal);
            this.GB_EX.Controls.Add(this.LB_kou);
            this.GB_EX.Controls.Add(this.LB_hin);
            this.GB_EX.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.GB_EX.Location = new System.Drawing.Point(0, 78);
            this.GB_EX.Name = "GB_EX";
            this.GB_EX.Size = new System.Drawing.Size(486, 48);
            this.GB_EX.TabIndex = 8;
            this.GB_EX.TabStop = false;
            this.GB_EX.Text = "エクセルシートの順番(左から)";
            // 
            // NUD7
            // 
            this.NUD7.Location = new System.Drawing.Point(446, 18);
            this.NUD7.Name = "NUD7";
            this.NUD7.Size = new System.Drawing.Size(28, 23);
            this.NUD7.TabIndex = 10;
            // 
            // NUD6
            // 
            this.NUD6.Location = new System.Drawing.Point(382, 19);
            this.NUD6.Name = "NUD6";
            this.NUD6.Size = new System.Drawing.Size(28, 23);
            this.NUD6.TabIndex = 9;
            // 
            // NUD5
            // 
            this.NUD5.Location = new System.Drawing.Point(288, 18);
            this.NUD5.Name = "NUD5";
            this.NUD5.Size = new System.Drawing.Size(28, 23);
            this.NUD5.TabIndex = 8;
            // 
            // NUD4
            // 
            this.NUD4.Location = new System.Drawing.Point(213, 18);
            this.NUD4.Name = "NUD4";
            this.NUD4.Size = new System.Drawing.Size(28, 23);
            this.NUD4.TabIndex = 7;
            // 
            // NUD2
            // 
            this.NUD2.Location = new System.Drawing.Point(92, 18);
            this.NUD2.Name = "NUD2";
            this.NUD2.Size = new System.Drawing.Size(28, 23);
            this.NUD2.TabIndex = 5;
            // 
            // NUD3
            // 
            this.NUD3.Location = new System.Drawing.Point(152, 18);
            this.NUD3.Name = "NUD3";
            this.NUD3.Size = new System.Drawing.Size(28, 23);
            this.NUD3.TabIndex = 6;
            // 
            // NUD1
            // 
            this.NUD1.Location = new System.Drawing.Point(32, 18);
            this.NUD1.Name = "NUD1";
            this.NUD1.Size = new System.Drawing.Size(28, 23);
            this.NUD1.TabIndex = 4;
            // 
            // LB_kouba
            // 
            this.LB_kouba.AutoSize = true;
            this.LB_kouba.ForeColor = System.Drawing.Color.Black;
            this.LB_kouba.Location = new System.Drawing.Point(181, 22);
            this.LB_kouba.Name = "LB_kouba";
            this.LB_kouba.Size = new System.Drawing.Size(31, 15);
            this.LB_kouba.TabIndex = 21;
            this.LB_kouba.Text = "購買";
            // 
            // LB_sei
            // 
            this.LB_sei.AutoSize = true;
            this.LB_sei.ForeColor = System.Drawing.Color.Black;
            this.LB_sei.Location = new System.Drawing.Point(120, 22);
            this.LB_sei.Name = "LB_sei";
            this.LB_sei.Size = new System.Drawing.Size(31, 15);
            this.LB_sei.TabIndex = 19;
            this.LB_sei.Text = "製造";
            // 
            // LB_zais
            // 
            this.LB_zais.AutoSize = true;
            this.LB_zais.ForeColor = System.Drawing.Color.Black;
            this.LB_zais.Location = new System.Drawing.Point(324, 22);
            this.LB_zais.Name = "LB_zais";
            this.LB_zais.Size = new System.Drawing.Size(55, 15);
            this.LB_zais.TabIndex = 17;
            this.LB_zais.Text = "在庫推移";
            // 
            // LB_zai
            // 
            this.LB_zai.AutoSize = true;
            this.LB_zai.ForeColor = System.Drawing.Color.Black;
            this.LB_zai.Location = new System.Drawing.Point(414, 22);
            this.LB_zai.Name = "LB_zai";
            this.LB_zai.Size = new System.Drawing.Size(31, 15);
            this.LB_zai.TabIndex = 15;
            this.LB_zai.Text = "在庫";
            // 
            // LB_cal
            // 
            this.LB_cal.AutoSize = true;
            this.LB_cal.ForeColor = System.Drawing.Color.Black;
            this.LB_cal.Location = new System.Drawing.Point(242, 22);
            this.LB_cal.Name = "LB_cal";
            this.LB_cal.Size = new System.Drawing.Size(43, 15);
            this.LB_cal.TabIndex = 13;
            this.LB_cal.Text = "ｶﾚﾝﾀﾞｰ";
            // 
            // LB_kou
            // 
            this.LB_kou.AutoSize = true;
            this.LB_kou.ForeColor = System.Drawing.Color.Black;
            this.LB_kou.Location = new System.Drawing.Point(60, 22);
            this.LB_kou.Name = "LB_kou";
            this.LB_kou.Size = new System.Drawing.Size(31, 15);
            this.LB_kou.TabIndex = 11;
            this.LB_kou.Text = "構成";
            // 
            // LB_hin
            // 
            this.LB_hin.AutoSize = true;
            this.LB_hin.ForeColor = System.Drawing.Color.Black;
            this.LB_hin.Location = new System.Drawing.Point(0, 22);
            this.LB_hin.Name = "LB_hin";
            this.LB_hin.Size = new System.Drawing.Size(31, 15);
            this.LB_hin.TabIndex = 9;
            this.LB_hin.Text = "品目";
            // 
            // BT_MRPstart
            // 
            this.BT_MRPstart.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.BT_MRPstart.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.BT_MRPstart.ForeColor = System.Drawing.Color.Black;
            this.BT_MRPstart.Location = new System.Drawing.Point(5, 36);
            this.BT_MRPstart.Name = "BT_MRPstart";
            this.BT_MRPstart.Size = new System.Drawing.Size(336, 37);
            this.BT_MRPstart.TabIndex = 2;
            this.BT_MRPstart.Text = "MRP計算開始";
            this.BT_MRPstart.UseVisualStyleBackColor = false;
            this.BT_MRPstart.Click += new System.EventHandler(this.BT_MRPstart_Click);
            // 
            // BT_exit
            // 
            this.BT_exit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BT_exit.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.BT_exit.ForeColor = System.Drawing.Color.Black;
            this.BT_exit.Location = new System.Drawing.Point(343, 36);
            this.BT_exit.Name = "BT_exit";
            this.BT_exit.Size = new System.Drawing.Size(138, 37);
            this.BT_exit.TabIndex = 3;
            this.BT_exit.Text = "終了";
            this.BT_exit.UseVisualStyleBackColor = false;
            this.BT_exit.Click += new System.EventHandler(this.BT_exit_Click);
            // 
            // BT_open
            // 
            this.BT_open.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.BT_open.ForeColor = System.Drawing.Color.Black;
            this.BT_open.Location = new System.Drawing.Point(6, 3);
            this.BT_open.Name = "BT_open";
            this.BT_open.Size = new System.Drawing.Size(95, 30);
            this.BT_open.TabIndex = 1;
            this.BT_open.Text = "エクセルファイル";
            this.BT_open.UseVisualStyleBackColor = false;
            this.BT_open.Click += new System.EventHandler(this.BT_open_Click);
            // 
            // TB_file
            // 
            this.TB_file.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TB_file.Location = new System.Drawing.Point(106, 7);
            this.TB_file.Name = "TB_file";
            this.TB_file.Size = new System.Drawing.Size(375, 23);
            this.TB_file.TabIndex = 5;
            this.TB_file.TabStop = false;
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.White;
            this.tabPage2.Controls.Add(this.TB_description2);
            this.tabPage2.Controls.Add(this.TB_description);
            this.tabPage2.Controls.Add(this.BT_entry);
            this.tabPage2.Controls.Add(this.label2);
            this.tabPage2.Controls.Add(this.TB_licence);
            this.tabPage2.Controls.Add(this.label1);
            this.tabPage2.Controls.Add(this.BT_release);
            this.tabPage2.Controls.Add(this.TB_licensecode);
            this.tabPage2.Location = new System.Drawing.Point(4, 24);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(492, 297);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "ライセンス";
            // 
            // TB_description2
            // 
            this.TB_description2.BackColor = System.Drawing.Color.White;
            this.TB_description2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TB_description2.Location = new System.Drawing.Point(2, 244);
            this.TB_description2.Multiline = true;
            this.TB_description2.Name = "TB_description2";
            this.TB_description2.Size = new System.Drawing.Size(476, 21);
            this.TB_description2.TabIndex = 8;
            this.TB_description2.TabStop = false;
            // 
            // TB_description
            // 
            this.TB_description.BackColor = System.Drawing.Color.White;
            this.TB_description.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TB_description.Location = new System.Drawing.Point(2, 144);
            this.TB_description.Multiline = true;
            this.TB_description.Name = "TB_description";
            this.TB_description.Size = new System.Drawing.Size(476, 94);
            this.TB_description.TabIndex = 7;
            this.TB_description.TabStop = false;
            this.TB_description.Text = "試用版は品目数が最大30までに制限されています\r\nライセンス登録を行うことで正規版の使用が可能になります\r\n\r\nソフトウェアの再インストール" +
    "や他のPCへの載せ替え、ネットワーク環境の変更を行う場合は、\r\n「ライセンス解除」を行った後に新しい環境で再度「ライセンス登録」を行ってください";
            // 
            // BT_entry
            // 
            this.BT_entry.BackColor = System.Drawing.Color.White;
            this.BT_entry.ForeColor = System.Drawing.Color.Black;
            this.BT_entry.Location = new System.Drawing.Point(124, 89);
            this.BT_entry.Name = "BT_entry";
            this.BT_entry.Size = new System.Drawing.Size(160, 33);
            this.BT_entry.TabIndex = 2;
            this.BT_entry.Text = "ライセンス登録";
            this.BT_entry.UseVisualStyleBackColor = false;
            this.BT_entry.Click += new System.EventHandler(this.BT_entry_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(19, 65);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "ライセンス番号：";
            // 
            // TB_licence
            // 
            this.TB_licence.BackColor = System.Drawing.Color.PaleGreen;
            this.TB_licence.Font = new System.Drawing.Font("Yu Gothic UI", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.TB_licence.Location = new System.Drawing.Point(124, 19);
            this.TB_licence.Name = "TB_licence";
            this.TB_licence.ReadOnly = true;
            this.TB_licence.Size = new System.Drawing.Size(331, 35);
            this.TB_licence.TabIndex = 4;
            this.TB_licence.TabStop = false;
            this.TB_licence.Text = "試用版";
            this.TB_licence.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(45, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "ライセンス：";
            // 
            // BT_release
            // 
            this.BT_release.BackColor = System.Drawing.Color.White;
            this.BT_release.ForeColor = System.Drawing.Color.Black;
            this.BT_release.Location = new System.Drawing.Point(295, 89);
            this.BT_release.Name = "BT_release";
            this.BT_release.Size = new System.Drawing.Size(160, 33);
            this.BT_release.TabIndex = 3;
            this.BT_release.Text = "ライセンス解除";
            this.BT_release.UseVisualStyleBackColor = false;
            this.BT_release.Click += new System.EventHandler(this.BT_release_Click);
            // 
            // TB_licensecode
            // 
            this.TB_licensecode.BackColor = System.Drawing.Color.White;
            this.TB_licensecode.Location = new System.Drawing.Point(124, 60);
            this.TB_licensecode.Name = "TB_licensecode";
            this.TB_licensecode.Size = new System.Drawing.Size(331, 23);
            this.TB_licensecode.TabIndex = 1;
            // 
            // ExMRP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 325);
            this.Controls.Add(this.tabControl1);
            this.Font = new System.Drawing.Font("Yu Gothic UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ExMRP";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "エクセルでMRP計算 Ver.2.0.0.1";
            this.Load += new System.EventHandler(this.ExMRP_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.GB_EX.ResumeLayout(false);
            this.GB_EX.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NUD7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD1)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        
        public int NumOfItem = Int32.Parse(System.Configuration.ConfigurationManager.AppSettings["NumOfItem"]);
        public int NumOfStrct = Int32.Parse(System.Configuration.ConfigurationManager.AppSettings["NumOfStrct"]);
        public int NumOfDays = Int32.Parse(System.Configuration.ConfigurationManager.AppSettings["NumOfDays"]);
        public int NumOfOrders = Int32.Parse(System.Configuration.ConfigurationManager.AppSettings["NumOfOrders"]);
        public int MaxLebel = Int32.Parse(System.Configuration.ConfigurationManager.AppSettings["MaxLebel"]);
        public int Maxcal = Int32.Parse(System.Configuration.ConfigurationManager.AppSettings["Maxcal"]);

        private int MAXLEBEL = 0;
        private int HINMOKU = 0;
        private int KOUSEI = 0;
        private int NYUKA = 0;
        private int SEIZOU = 0;
        private int CALENDAR = 0;

        //シートの順番
        private int sheet_hinmoku;
        private int sheet_kousei;
        private int sheet_seizou;
        private int sheet_koubai;
        private int sheet_zaiko;
        private int sheet_cal;
        private int sheet_hinzai;

        //品目情報取込み用
        public const int h_count = 7;

        public const int h_code = 0;
        public const int h_name = 1;
        public const int h_qty = 2;
        public const int h_unit = 3;
        public const int h_type = 4;
        public const int h_lead = 5;
        public const int h_safe = 6;

        private string[,] hinmoku = new String[int.Parse(System.Configuration.ConfigurationManager.AppSettings["NumOfItem"]), h_count];

        //構成情報取込み用
        public const int k_count = 7;

        public const int k_parent = 0;
        public const int k_pname = 1;
        public const int k_child = 2;
        public const int k_cname = 3;
        public const int k_lead = 4;
        public const int k_qty = 5;
        public const int k_level = 6;
        private string[,] kousei = new String[int.Parse(System.Configuration.ConfigurationManager.AppSettings["NumOfStrct"]), k_count];

        //製造オーダー情報取込み用
        public const int s_count = 7;

        public const int s_order = 0;
        public const int s_reqDt = 1;
        public const int s_code = 2;
        public const int s_name = 3;
        public const int s_qty = 4;
        public const int s_ship = 5;
        public const int s_status = 6;
        private string[,] seizou = new String[int.Parse(System.Configuration.ConfigurationManager.AppSettings["NumOfOrders"]), s_count];

        //購買オーダー情報取込み用
        public const int n_count = 6;

        public const int n_order = 0;
        public const int n_reqDt = 1;
        public const int n_code = 2;
        public const int n_name = 3;
        public const int n_qty = 4;
        public const int n_status = 5;
        private string[,] nyuka = new String[int.Parse(System.Configuration.ConfigurationManager.AppSettings["NumOfOrders"]), n_count];

        //在庫情報
        public const int z_count = 3;

        public const int z_code = 0;
        public const int z_name = 1;
        public const int z_in = 0;
        public const int z_out = 1;
        public const int z_inv = 2;
        private double[,,] zaiko = new double[int.Parse(System.Configuration.ConfigurationManager.AppSettings["NumOfItem"]), z_count, int.Parse(System.Configuration.ConfigurationManager.AppSettings["Maxcal"])];

        //カレンダー
        public const int c_count = 3;

        public const int c_date = 0;
        public const int c_yobi = 1;
        public const int c_holiday = 2;
        private string[,] cal = new String[int.Parse(System.Configuration.ConfigurationManager.AppSettings["Maxcal"]), c_count];

        //品目在庫
        public const int i_count = 4;

        public const int i_code = 0;
        public const int i_name = 1;
        public const int i_qty = 2;
        public const int i_unit = 3;
        private string[,] hinzai = new String[int.Parse(System.Configuration.ConfigurationManager.AppSettings["NumOfItem"]), i_count];

        //大文字メッセージ
        private string MRP = System.Configuration.ConfigurationManager.AppSettings["MRP_Desc1"];
        private string kinkyu = System.Configuration.ConfigurationManager.AppSettings["MRP_Desc2"];
        private string husoku = System.Configuration.ConfigurationManager.AppSettings["MRP_Desc3"];

        //ハッシュ情報
        System.Collections.Hashtable HS_h_name = new System.Collections.Hashtable();
        System.Collections.Hashtable HS_h_qty = new System.Collections.Hashtable();
        System.Collections.Hashtable HS_h_unit = new System.Collections.Hashtable();
        System.Collections.Hashtable HS_h_zaiko = new System.Collections.Hashtable();
        System.Collections.Hashtable HS_h_type = new System.Collections.Hashtable();
        System.Collections.Hashtable HS_h_lead = new System.Collections.Hashtable();
        System.Collections.Hashtable HS_CAL_DateToSeq = new System.Collections.Hashtable();
        System.Collections.Hashtable HS_CAL_SeqToDate = new System.Collections.Hashtable();
        System.Collections.Hashtable HS_CAL_SeqToYobi = new System.Collections.Hashtable();
        System.Collections.Hashtable HS_zaiko_SeqToCode = new System.Collections.Hashtable();
        System.Collections.Hashtable HS_zaiko_CodeToSeq = new System.Collections.Hashtable();
        System.Collections.Hashtable HS_kousei = new System.Collections.Hashtable();

        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TextBox TB_Message;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button BT_MRPstart;
        private System.Windows.Forms.Button BT_exit;
        private System.Windows.Forms.Button BT_open;
        private System.Windows.Forms.TextBox TB_file;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button BT_release;
        private System.Windows.Forms.TextBox TB_licensecode;
        private System.Windows.Forms.TextBox TB_description;
        private System.Windows.Forms.Button BT_entry;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox TB_licence;
        private System.Windows.Forms.GroupBox GB_EX;
        private System.Windows.Forms.Label LB_kouba;
        private System.Windows.Forms.NumericUpDown NUD5;
        private System.Windows.Forms.Label LB_sei;
        private System.Windows.Forms.NumericUpDown NUD4;
        private System.Windows.Forms.Label LB_zais;
        private System.Windows.Forms.NumericUpDown NUD7;
        private System.Windows.Forms.Label LB_zai;
        private System.Windows.Forms.NumericUpDown NUD6;
        private System.Windows.Forms.Label LB_cal;
        private System.Windows.Forms.NumericUpDown NUD2;
        private System.Windows.Forms.Label LB_kou;
        private System.Windows.Forms.NumericUpDown NUD3;
        private System.Windows.Forms.Label LB_hin;
        private System.Windows.Forms.NumericUpDown NUD1;
        private System.Windows.Forms.TextBox TB_LAMP;
        private System.Windows.Forms.TextBox TB_description2;
        //ライセンス
        private bool ap = false;
        private string[] settingdata;
    }
}
