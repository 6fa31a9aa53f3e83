namespace cyveMex
{
    partial class ArchiveValueControl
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

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.tb_tags = new System.Windows.Forms.TextBox();
            this.btn_search = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.tb_time = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tb_output = new System.Windows.Forms.TextBox();
            this.btn_clear = new System.Windows.Forms.Button();
            this.btn_ok = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "查询tag点";
            // 
            // tb_tags
            // 
            this.tb_tags.Location = new System.Drawing.Point(100, 18);
            this.tb_tags.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tb_tags.Name = "tb_tags";
            this.tb_tags.Size = new System.Drawing.Size(100, 25);
            this.tb_tags.TabIndex = 1;
            this.tb_tags.Click += new System.EventHandler(this.tb_Click);
            // 
            // btn_search
            // 
            this.btn_search.Location = new System.Drawing.Point(205, 18);
            this.btn_search.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btn_search.Name = "btn_search";
            this.btn_search.Size = new System.Drawing.Size(75, 26);
            this.btn_search.TabIndex = 2;
            this.btn_search.Text = "查询";
            this.btn_search.UseVisualStyleBackColor = true;
            this.btn_search.Click += new System.EventHandler(this.btn_search_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 66);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 15);
            this.label2.TabIndex = 3;
            this.label2.Text = "时间戳";
            // 
            // tb_time
            // 
            this.tb_time.Location = new System.Drawing.Point(100, 60);
            this.tb_time.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tb_time.Name = "tb_time";
            this.tb_time.Size = new System.Drawing.Size(181, 25);
            this.tb_time.TabIndex = 4;
            this.tb_time.Click += new System.EventHandler(this.tb_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 108);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(82, 15);
            this.label3.TabIndex = 5;
            this.label3.Text = "输出单元格";
            // 
            // tb_output
            // 
            this.tb_output.Location = new System.Drawing.Point(100, 102);
            this.tb_output.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tb_output.Name = "tb_output";
            this.tb_output.Size = new System.Drawing.Size(100, 25);
            this.tb_output.TabIndex = 6;
            this.tb_output.Enter += new System.EventHandler(this.tb_output_Enter);
            // 
            // btn_clear
            // 
            this.btn_clear.Location = new System.Drawing.Point(208, 102);
            this.btn_clear.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btn_clear.Name = "btn_clear";
            this.btn_clear.Size = new System.Drawing.Size(75, 26);
            this.btn_clear.TabIndex = 7;
            this.btn_clear.Text = "清空";
            this.btn_clear.UseVisualStyleBackColor = true;
            this.btn_clear.Click += new System.EventHandler(this.btn_clear_Click);
            this.btn_clear.Enter += new System.EventHandler(this.btn_clear_Enter);
            // 
            // btn_ok
            // 
            this.btn_ok.Location = new System.Drawing.Point(11, 152);
            this.btn_ok.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(269, 38);
            this.btn_ok.TabIndex = 8;
            this.btn_ok.Text = "确定";
            this.btn_ok.UseVisualStyleBackColor = true;
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // ArchiveValueControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tb_tags);
            this.Controls.Add(this.btn_search);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tb_time);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tb_output);
            this.Controls.Add(this.btn_clear);
            this.Controls.Add(this.btn_ok);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "ArchiveValueControl";
            this.Size = new System.Drawing.Size(393, 492);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tb_tags;
        private System.Windows.Forms.Button btn_search;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tb_time;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tb_output;
        private System.Windows.Forms.Button btn_clear;
        private System.Windows.Forms.Button btn_ok;
    }
}
