namespace ORCode
{
    partial class ORCodeForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ORCodeForm));
            this.lb_user = new System.Windows.Forms.Label();
            this.lb_exit = new System.Windows.Forms.Label();
            this.lb_tip = new System.Windows.Forms.Label();
            this.btn_MakeOrCode = new System.Windows.Forms.Button();
            this.btn_set = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.bt_select = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.tb_path = new System.Windows.Forms.TextBox();
            this.tb_num = new System.Windows.Forms.TextBox();
            this.tb_info = new System.Windows.Forms.TextBox();
            this.tb_count = new System.Windows.Forms.TextBox();
            this.tb_length = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.lb_progress = new System.Windows.Forms.Label();
            this.btn_import = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lb_user
            // 
            this.lb_user.AutoSize = true;
            this.lb_user.Location = new System.Drawing.Point(369, 9);
            this.lb_user.Name = "lb_user";
            this.lb_user.Size = new System.Drawing.Size(33, 20);
            this.lb_user.TabIndex = 0;
            this.lb_user.Text = "----";
            // 
            // lb_exit
            // 
            this.lb_exit.AutoSize = true;
            this.lb_exit.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lb_exit.Location = new System.Drawing.Point(594, 9);
            this.lb_exit.Name = "lb_exit";
            this.lb_exit.Size = new System.Drawing.Size(37, 20);
            this.lb_exit.TabIndex = 1;
            this.lb_exit.Text = "退出";
            this.lb_exit.Click += new System.EventHandler(this.lb_exit_Click);
            // 
            // lb_tip
            // 
            this.lb_tip.AutoSize = true;
            this.lb_tip.Location = new System.Drawing.Point(369, 62);
            this.lb_tip.Name = "lb_tip";
            this.lb_tip.Size = new System.Drawing.Size(33, 20);
            this.lb_tip.TabIndex = 2;
            this.lb_tip.Text = "----";
            // 
            // btn_MakeOrCode
            // 
            this.btn_MakeOrCode.Location = new System.Drawing.Point(33, 52);
            this.btn_MakeOrCode.Name = "btn_MakeOrCode";
            this.btn_MakeOrCode.Size = new System.Drawing.Size(90, 39);
            this.btn_MakeOrCode.TabIndex = 3;
            this.btn_MakeOrCode.Text = "生成二维码";
            this.btn_MakeOrCode.UseVisualStyleBackColor = true;
            this.btn_MakeOrCode.Click += new System.EventHandler(this.btn_MakeOrCode_Click);
            // 
            // btn_set
            // 
            this.btn_set.Location = new System.Drawing.Point(165, 9);
            this.btn_set.Name = "btn_set";
            this.btn_set.Size = new System.Drawing.Size(90, 39);
            this.btn_set.TabIndex = 4;
            this.btn_set.Text = "配置规则";
            this.btn_set.UseVisualStyleBackColor = true;
            this.btn_set.Visible = false;
            this.btn_set.Click += new System.EventHandler(this.btn_set_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.bt_select);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.tb_path);
            this.panel1.Controls.Add(this.tb_num);
            this.panel1.Controls.Add(this.tb_info);
            this.panel1.Controls.Add(this.tb_count);
            this.panel1.Controls.Add(this.tb_length);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(12, 95);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(619, 270);
            this.panel1.TabIndex = 5;
            // 
            // bt_select
            // 
            this.bt_select.Location = new System.Drawing.Point(545, 222);
            this.bt_select.Name = "bt_select";
            this.bt_select.Size = new System.Drawing.Size(51, 25);
            this.bt_select.TabIndex = 15;
            this.bt_select.Text = "选择";
            this.bt_select.UseVisualStyleBackColor = true;
            this.bt_select.Click += new System.EventHandler(this.bt_select_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(445, 91);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(23, 20);
            this.label9.TabIndex = 14;
            this.label9.Text = "个";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(439, 45);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(111, 20);
            this.label8.TabIndex = 13;
            this.label8.Text = "cm²  (建议3-15)";
            // 
            // tb_path
            // 
            this.tb_path.Location = new System.Drawing.Point(218, 222);
            this.tb_path.Name = "tb_path";
            this.tb_path.Size = new System.Drawing.Size(321, 25);
            this.tb_path.TabIndex = 11;
            // 
            // tb_num
            // 
            this.tb_num.Location = new System.Drawing.Point(218, 178);
            this.tb_num.Name = "tb_num";
            this.tb_num.Size = new System.Drawing.Size(196, 25);
            this.tb_num.TabIndex = 10;
            // 
            // tb_info
            // 
            this.tb_info.BackColor = System.Drawing.Color.Gainsboro;
            this.tb_info.Location = new System.Drawing.Point(218, 137);
            this.tb_info.Name = "tb_info";
            this.tb_info.Size = new System.Drawing.Size(250, 25);
            this.tb_info.TabIndex = 9;
            // 
            // tb_count
            // 
            this.tb_count.Location = new System.Drawing.Point(218, 88);
            this.tb_count.Name = "tb_count";
            this.tb_count.Size = new System.Drawing.Size(196, 25);
            this.tb_count.TabIndex = 8;
            this.tb_count.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_count_KeyPress);
            // 
            // tb_length
            // 
            this.tb_length.Location = new System.Drawing.Point(218, 45);
            this.tb_length.Name = "tb_length";
            this.tb_length.Size = new System.Drawing.Size(196, 25);
            this.tb_length.TabIndex = 6;
            this.tb_length.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_length_KeyPress);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(32, 227);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(110, 20);
            this.label6.TabIndex = 5;
            this.label6.Text = "请选择存放路径:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(32, 178);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(138, 20);
            this.label5.TabIndex = 4;
            this.label5.Text = "请输入追溯码开始值:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(32, 140);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(124, 20);
            this.label4.TabIndex = 3;
            this.label4.Text = "请输入二维码内容:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(32, 93);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(152, 20);
            this.label3.TabIndex = 2;
            this.label3.Text = "请输入生成二维码数量:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(32, 45);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(138, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "请设置二维码的尺寸:";
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(59, 418);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(469, 23);
            this.progressBar.TabIndex = 20;
            this.progressBar.Visible = false;
            // 
            // lb_progress
            // 
            this.lb_progress.AutoSize = true;
            this.lb_progress.Location = new System.Drawing.Point(538, 418);
            this.lb_progress.Name = "lb_progress";
            this.lb_progress.Size = new System.Drawing.Size(13, 20);
            this.lb_progress.TabIndex = 17;
            this.lb_progress.Text = " ";
            // 
            // btn_import
            // 
            this.btn_import.Location = new System.Drawing.Point(165, 54);
            this.btn_import.Name = "btn_import";
            this.btn_import.Size = new System.Drawing.Size(98, 39);
            this.btn_import.TabIndex = 6;
            this.btn_import.Text = "导入规则";
            this.btn_import.UseVisualStyleBackColor = true;
            this.btn_import.Click += new System.EventHandler(this.btn_import_Click);
            // 
            // ORCodeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(643, 455);
            this.Controls.Add(this.lb_progress);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.btn_import);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btn_set);
            this.Controls.Add(this.btn_MakeOrCode);
            this.Controls.Add(this.lb_tip);
            this.Controls.Add(this.lb_exit);
            this.Controls.Add(this.lb_user);
            this.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.Name = "ORCodeForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "种子追溯二维码生成工具";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ORCodeForm_FormClosed);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lb_user;
        private System.Windows.Forms.Label lb_exit;
        private System.Windows.Forms.Label lb_tip;
        private System.Windows.Forms.Button btn_MakeOrCode;
        private System.Windows.Forms.Button btn_set;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button bt_select;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox tb_path;
        private System.Windows.Forms.TextBox tb_num;
        private System.Windows.Forms.TextBox tb_info;
        private System.Windows.Forms.TextBox tb_count;
        private System.Windows.Forms.TextBox tb_length;
        private System.Windows.Forms.Button btn_import;
        private System.Windows.Forms.Label lb_progress;
        private System.Windows.Forms.ProgressBar progressBar;
        
    }
}
