namespace cyveMex
{
    partial class TimedControl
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
            this.btn_clear = new System.Windows.Forms.Button();
            this.btn_ok = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rb_inter = new System.Windows.Forms.RadioButton();
            this.rb_raw = new System.Windows.Forms.RadioButton();
            this.tb_expression = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tb_timestamp = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tb_output = new System.Windows.Forms.TextBox();
            this.tb_tags = new System.Windows.Forms.TextBox();
            this.btn_search = new System.Windows.Forms.Button();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn_clear
            // 
            this.btn_clear.Location = new System.Drawing.Point(208, 242);
            this.btn_clear.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btn_clear.Name = "btn_clear";
            this.btn_clear.Size = new System.Drawing.Size(75, 26);
            this.btn_clear.TabIndex = 57;
            this.btn_clear.Text = "清空";
            this.btn_clear.UseVisualStyleBackColor = true;
            this.btn_clear.Click += new System.EventHandler(this.btn_clear_Click);
            this.btn_clear.Enter += new System.EventHandler(this.btn_clear_Enter);
            // 
            // btn_ok
            // 
            this.btn_ok.Location = new System.Drawing.Point(11, 292);
            this.btn_ok.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(269, 38);
            this.btn_ok.TabIndex = 55;
            this.btn_ok.Text = "确定";
            this.btn_ok.UseVisualStyleBackColor = true;
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rb_inter);
            this.groupBox2.Controls.Add(this.rb_raw);
            this.groupBox2.Location = new System.Drawing.Point(13, 110);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox2.Size = new System.Drawing.Size(269, 60);
            this.groupBox2.TabIndex = 54;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "查询方式";
            // 
            // rb_inter
            // 
            this.rb_inter.AutoSize = true;
            this.rb_inter.Location = new System.Drawing.Point(139, 25);
            this.rb_inter.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rb_inter.Name = "rb_inter";
            this.rb_inter.Size = new System.Drawing.Size(88, 19);
            this.rb_inter.TabIndex = 1;
            this.rb_inter.Text = "线性插值";
            this.rb_inter.UseVisualStyleBackColor = true;
            // 
            // rb_raw
            // 
            this.rb_raw.AutoSize = true;
            this.rb_raw.Checked = true;
            this.rb_raw.Location = new System.Drawing.Point(7, 25);
            this.rb_raw.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rb_raw.Name = "rb_raw";
            this.rb_raw.Size = new System.Drawing.Size(73, 19);
            this.rb_raw.TabIndex = 0;
            this.rb_raw.TabStop = true;
            this.rb_raw.Text = "原始值";
            this.rb_raw.UseVisualStyleBackColor = true;
            // 
            // tb_expression
            // 
            this.tb_expression.Location = new System.Drawing.Point(13, 202);
            this.tb_expression.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tb_expression.Name = "tb_expression";
            this.tb_expression.Size = new System.Drawing.Size(268, 25);
            this.tb_expression.TabIndex = 53;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 182);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(142, 15);
            this.label4.TabIndex = 52;
            this.label4.Text = "过滤表达式（可选）";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 68);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(52, 15);
            this.label3.TabIndex = 49;
            this.label3.Text = "时间戳";
            // 
            // tb_timestamp
            // 
            this.tb_timestamp.Location = new System.Drawing.Point(100, 60);
            this.tb_timestamp.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tb_timestamp.Name = "tb_timestamp";
            this.tb_timestamp.Size = new System.Drawing.Size(181, 25);
            this.tb_timestamp.TabIndex = 48;
            this.tb_timestamp.Click += new System.EventHandler(this.tb_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 248);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 15);
            this.label2.TabIndex = 47;
            this.label2.Text = "输出单元格";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 15);
            this.label1.TabIndex = 46;
            this.label1.Text = "查询tag点";
            // 
            // tb_output
            // 
            this.tb_output.Location = new System.Drawing.Point(100, 242);
            this.tb_output.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tb_output.Name = "tb_output";
            this.tb_output.Size = new System.Drawing.Size(100, 25);
            this.tb_output.TabIndex = 45;
            this.tb_output.Enter += new System.EventHandler(this.tb_output_Enter);
            // 
            // tb_tags
            // 
            this.tb_tags.Location = new System.Drawing.Point(100, 18);
            this.tb_tags.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tb_tags.Name = "tb_tags";
            this.tb_tags.Size = new System.Drawing.Size(100, 25);
            this.tb_tags.TabIndex = 44;
            this.tb_tags.Click += new System.EventHandler(this.tb_Click);
            // 
            // btn_search
            // 
            this.btn_search.Location = new System.Drawing.Point(205, 18);
            this.btn_search.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btn_search.Name = "btn_search";
            this.btn_search.Size = new System.Drawing.Size(75, 26);
            this.btn_search.TabIndex = 43;
            this.btn_search.Text = "查询";
            this.btn_search.UseVisualStyleBackColor = true;
            this.btn_search.Click += new System.EventHandler(this.btn_search_Click);
            // 
            // TimedControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btn_clear);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.tb_expression);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tb_timestamp);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tb_output);
            this.Controls.Add(this.tb_tags);
            this.Controls.Add(this.btn_search);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "TimedControl";
            this.Size = new System.Drawing.Size(393, 492);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btn_clear;
        private System.Windows.Forms.Button btn_ok;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rb_inter;
        private System.Windows.Forms.RadioButton rb_raw;
        private System.Windows.Forms.TextBox tb_expression;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tb_timestamp;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tb_output;
        private System.Windows.Forms.TextBox tb_tags;
        private System.Windows.Forms.Button btn_search;
    }
}
