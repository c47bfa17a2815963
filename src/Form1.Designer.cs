namespace ECAT_M801_DEMO_IO
{
    partial class Form1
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lstV_SlaveList = new System.Windows.Forms.ListView();
            this.text_SlavesResp = new System.Windows.Forms.TextBox();
            this.text_AlStates = new System.Windows.Forms.TextBox();
            this.text_Wc = new System.Windows.Forms.TextBox();
            this.text_LinkUp = new System.Windows.Forms.TextBox();
            this.text_state = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.text_E2011H_IN = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btn_E2028_SET = new System.Windows.Forms.Button();
            this.text_E2028_SET = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.text_E2028_OUT = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btn_E2045_SET = new System.Windows.Forms.Button();
            this.text_E2045_SET = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.text_E2045_OUT = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.text_E2051_IN = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstV_SlaveList
            // 
            this.lstV_SlaveList.Location = new System.Drawing.Point(9, 7);
            this.lstV_SlaveList.Name = "lstV_SlaveList";
            this.lstV_SlaveList.Size = new System.Drawing.Size(204, 343);
            this.lstV_SlaveList.TabIndex = 0;
            this.lstV_SlaveList.UseCompatibleStateImageBehavior = false;
            // 
            // text_SlavesResp
            // 
            this.text_SlavesResp.Location = new System.Drawing.Point(10, 357);
            this.text_SlavesResp.Name = "text_SlavesResp";
            this.text_SlavesResp.ReadOnly = true;
            this.text_SlavesResp.Size = new System.Drawing.Size(80, 25);
            this.text_SlavesResp.TabIndex = 1;
            // 
            // text_AlStates
            // 
            this.text_AlStates.Location = new System.Drawing.Point(93, 357);
            this.text_AlStates.Name = "text_AlStates";
            this.text_AlStates.ReadOnly = true;
            this.text_AlStates.Size = new System.Drawing.Size(80, 25);
            this.text_AlStates.TabIndex = 2;
            // 
            // text_Wc
            // 
            this.text_Wc.Location = new System.Drawing.Point(177, 357);
            this.text_Wc.Name = "text_Wc";
            this.text_Wc.ReadOnly = true;
            this.text_Wc.Size = new System.Drawing.Size(80, 25);
            this.text_Wc.TabIndex = 3;
            // 
            // text_LinkUp
            // 
            this.text_LinkUp.Location = new System.Drawing.Point(261, 357);
            this.text_LinkUp.Name = "text_LinkUp";
            this.text_LinkUp.ReadOnly = true;
            this.text_LinkUp.Size = new System.Drawing.Size(80, 25);
            this.text_LinkUp.TabIndex = 4;
            // 
            // text_state
            // 
            this.text_state.Location = new System.Drawing.Point(344, 357);
            this.text_state.Name = "text_state";
            this.text_state.ReadOnly = true;
            this.text_state.Size = new System.Drawing.Size(270, 25);
            this.text_state.TabIndex = 5;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.text_E2011H_IN);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(223, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(190, 172);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "ECAT-2011H";
            // 
            // text_E2011H_IN
            // 
            this.text_E2011H_IN.Location = new System.Drawing.Point(67, 42);
            this.text_E2011H_IN.Name = "text_E2011H_IN";
            this.text_E2011H_IN.Size = new System.Drawing.Size(80, 25);
            this.text_E2011H_IN.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(22, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(24, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "V0";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btn_E2028_SET);
            this.groupBox2.Controls.Add(this.text_E2028_SET);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.text_E2028_OUT);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Location = new System.Drawing.Point(425, 4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(190, 172);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "ECAT-2028";
            // 
            // btn_E2028_SET
            // 
            this.btn_E2028_SET.Location = new System.Drawing.Point(103, 113);
            this.btn_E2028_SET.Name = "btn_E2028_SET";
            this.btn_E2028_SET.Size = new System.Drawing.Size(60, 30);
            this.btn_E2028_SET.TabIndex = 8;
            this.btn_E2028_SET.Text = "Set";
            this.btn_E2028_SET.UseVisualStyleBackColor = true;
            this.btn_E2028_SET.Click += new System.EventHandler(this.btn_E2028_SET_Click);
            // 
            // text_E2028_SET
            // 
            this.text_E2028_SET.Location = new System.Drawing.Point(80, 73);
            this.text_E2028_SET.Name = "text_E2028_SET";
            this.text_E2028_SET.Size = new System.Drawing.Size(80, 25);
            this.text_E2028_SET.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(22, 77);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(25, 15);
            this.label4.TabIndex = 6;
            this.label4.Text = "Set";
            // 
            // text_E2028_OUT
            // 
            this.text_E2028_OUT.Location = new System.Drawing.Point(80, 42);
            this.text_E2028_OUT.Name = "text_E2028_OUT";
            this.text_E2028_OUT.Size = new System.Drawing.Size(80, 25);
            this.text_E2028_OUT.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(22, 46);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 15);
            this.label3.TabIndex = 4;
            this.label3.Text = "VOUT0";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btn_E2045_SET);
            this.groupBox3.Controls.Add(this.text_E2045_SET);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.text_E2045_OUT);
            this.groupBox3.Location = new System.Drawing.Point(425, 178);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(190, 172);
            this.groupBox3.TabIndex = 9;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "ECAT-2045-32";
            // 
            // btn_E2045_SET
            // 
            this.btn_E2045_SET.Location = new System.Drawing.Point(103, 113);
            this.btn_E2045_SET.Name = "btn_E2045_SET";
            this.btn_E2045_SET.Size = new System.Drawing.Size(60, 30);
            this.btn_E2045_SET.TabIndex = 9;
            this.btn_E2045_SET.Text = "Set";
            this.btn_E2045_SET.UseVisualStyleBackColor = true;
            this.btn_E2045_SET.Click += new System.EventHandler(this.btn_E2045_SET_Click);
            // 
            // text_E2045_SET
            // 
            this.text_E2045_SET.Location = new System.Drawing.Point(80, 73);
            this.text_E2045_SET.Name = "text_E2045_SET";
            this.text_E2045_SET.Size = new System.Drawing.Size(80, 25);
            this.text_E2045_SET.TabIndex = 11;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(22, 77);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(25, 15);
            this.label5.TabIndex = 10;
            this.label5.Text = "Set";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(22, 46);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(27, 15);
            this.label6.TabIndex = 8;
            this.label6.Text = "DO";
            // 
            // text_E2045_OUT
            // 
            this.text_E2045_OUT.Location = new System.Drawing.Point(80, 42);
            this.text_E2045_OUT.Name = "text_E2045_OUT";
            this.text_E2045_OUT.Size = new System.Drawing.Size(80, 25);
            this.text_E2045_OUT.TabIndex = 9;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.text_E2051_IN);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Location = new System.Drawing.Point(223, 178);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(190, 172);
            this.groupBox4.TabIndex = 8;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "ECAT-2051-32";
            // 
            // text_E2051_IN
            // 
            this.text_E2051_IN.Location = new System.Drawing.Point(67, 42);
            this.text_E2051_IN.Name = "text_E2051_IN";
            this.text_E2051_IN.Size = new System.Drawing.Size(80, 25);
            this.text_E2051_IN.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(22, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(22, 15);
            this.label2.TabIndex = 2;
            this.label2.Text = "DI";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(622, 390);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.text_state);
            this.Controls.Add(this.text_LinkUp);
            this.Controls.Add(this.text_Wc);
            this.Controls.Add(this.text_AlStates);
            this.Controls.Add(this.text_SlavesResp);
            this.Controls.Add(this.lstV_SlaveList);
            this.Name = "Form1";
            this.Text = "Form1";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
