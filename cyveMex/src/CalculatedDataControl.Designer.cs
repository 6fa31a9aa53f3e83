namespace cyveMex
{
    partial class CalculatedDataControl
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
            this.tb_tag = new System.Windows.Forms.TextBox();
            this.btn_search = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.tb_start = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tb_end = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tb_interval = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cb_calculation = new System.Windows.Forms.ComboBox();
            this.cb_timestamp = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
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
            // tb_tag
            // 
            this.tb_tag.Location = new System.Drawing.Point(100, 18);
            this.tb_tag.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tb_tag.Name = "tb_tag";
            this.tb_tag.Size = new System.Drawing.Size(100, 25);
            this.tb_tag.TabIndex = 1;
            this.tb_tag.Click += new System.EventHandler(this.tb_Click);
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
            this.label2.Text = "开始时间";
            // 
            // tb_start
            // 
            this.tb_start.Location = new System.Drawing.Point(100, 60);
            this.tb_start.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tb_start.Name = "tb_start";
            this.tb_start.Size = new System.Drawing.Size(181, 25);
            this.tb_start.TabIndex = 4;
            this.tb_start.Click += new System.EventHandler(this.tb_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 108);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(82, 15);
            this.label3.TabIndex = 5;
            this.label3.Text = "结束时间";
            // 
            // tb_end
            // 
            this.tb_end.Location = new System.Drawing.Point(100, 102);
            this.tb_end.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tb_end.Name = "tb_end";
            this.tb_end.Size = new System.Drawing.Size(181, 25);
            this.tb_end.TabIndex = 6;
            this.tb_end.Click += new System.EventHandler(this.tb_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 150);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(82, 15);
            this.label4.TabIndex = 7;
            this.label4.Text = "计算间隔";
            // 
            // tb_interval
            // 
            this.tb_interval.Location = new System.Drawing.Point(100, 144);
            this.tb_interval.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tb_interval.Name = "tb_interval";
            this.tb_interval.Size = new System.Drawing.Size(181, 25);
            this.tb_interval.TabIndex = 8;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(11, 192);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(82, 15);
            this.label5.TabIndex = 9;
            this.label5.Text = "计算方式";
            // 
            // cb_calculation
            // 
            this.cb_calculation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_calculation.FormattingEnabled = true;
            this.cb_calculation.Items.AddRange(new object[] {
            "平均值",
            "最大值",
            "最小值",
            "总和",
            "范围",
            "标准差"});
            this.cb_calculation.Location = new System.Drawing.Point(100, 186);
            this.cb_calculation.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cb_calculation.Name = "cb_calculation";
            this.cb_calculation.Size = new System.Drawing.Size(181, 23);
            this.cb_calculation.TabIndex = 10;
            // 
            // cb_timestamp
            // 
            this.cb_timestamp.AutoSize = true;
            this.cb_timestamp.Location = new System.Drawing.Point(13, 228);
            this.cb_timestamp.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cb_timestamp.Name = "cb_timestamp";
            this.cb_timestamp.Size = new System.Drawing.Size(104, 19);
            this.cb_timestamp.TabIndex = 11;
            this.cb_timestamp.Text = "显示时间戳";
            this.cb_timestamp.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(11, 276);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(82, 15);
            this.label6.TabIndex = 12;
            this.label6.Text = "输出单元格";
            // 
            // tb_output
            // 
            this.tb_output.Location = new System.Drawing.Point(100, 270);
            this.tb_output.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tb_output.Name = "tb_output";
            this.tb_output.Size = new System.Drawing.Size(100, 25);
            this.tb_output.TabIndex = 13;
            this.tb_output.Enter += new System.EventHandler(this.tb_output_Enter);
            // 
            // btn_clear
            // 
            this.btn_clear.Location = new System.Drawing.Point(208, 270);
            this.btn_clear.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btn_clear.Name = "btn_clear";
            this.btn_clear.Size = new System.Drawing.Size(75, 26);
            this.btn_clear.TabIndex = 14;
            this.btn_clear.Text = "清空";
            this.btn_clear.UseVisualStyleBackColor = true;
            this.btn_clear.Click += new System.EventHandler(this.btn_clear_Click);
            this.btn_clear.Enter += new System.EventHandler(this.btn_clear_Enter);
            // 
            // btn_ok
            // 
            this.btn_ok.Location = new System.Drawing.Point(11, 320);
            this.btn_ok.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(269, 38);
            this.btn_ok.TabIndex = 15;
            this.btn_ok.Text = "确定";
            this.btn_ok.UseVisualStyleBackColor = true;
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // CalculatedDataControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tb_tag);
            this.Controls.Add(this.btn_search);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tb_start);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tb_end);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tb_interval);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cb_calculation);
            this.Controls.Add(this.cb_timestamp);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.tb_output);
            this.Controls.Add(this.btn_clear);
            this.Controls.Add(this.btn_ok);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "CalculatedDataControl";
            this.Size = new System.Drawing.Size(393, 492);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tb_tag;
        private System.Windows.Forms.Button btn_search;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tb_start;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tb_end;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tb_interval;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cb_calculation;
        private System.Windows.Forms.CheckBox cb_timestamp;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tb_output;
        private System.Windows.Forms.Button btn_clear;
        private System.Windows.Forms.Button btn_ok;
    }
}
