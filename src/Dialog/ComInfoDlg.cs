/*
 * A topmost dialog, with no control box and no taskbar entry, showing seven bold text lines
 * stacked vertically; callers fill them through the write-only Info1 to Info7 setters, and each
 * line starts as "-".
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BRIRIVIO.Dialog
{
	/// <summary>
	/// ComInfoDlg の概要の説明です。
	/// </summary>
	public class ComInfoDlg : System.Windows.Forms.Form
	{
		/// <summary>
		/// Labels sit at x 23, y 37 to 255, top to bottom; AutoSize widens each one to fit later
		/// text.
		/// </summary>
		private System.Windows.Forms.Label mComInfo1;
		private System.Windows.Forms.Label mComInfo2;
		private System.Windows.Forms.Label mComInfo3;
		private System.Windows.Forms.Label mComInfo4;
		private System.Windows.Forms.Label mComInfo5;
		private System.Windows.Forms.Label mComInfo6;
		private System.Windows.Forms.Label mComInfo7;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Each setter only replaces its label's text; nothing keeps the value for reading back.
		/// </summary>
		public string Info1 {set{ mComInfo1.Text = value; }}
		public string Info2 {set{ mComInfo2.Text = value; }}
		public string Info3 {set{ mComInfo3.Text = value; }}
		public string Info4 {set{ mComInfo4.Text = value; }}
		public string Info5 {set{ mComInfo5.Text = value; }}
		public string Info6 {set{ mComInfo6.Text = value; }}
		public string Info7 {set{ mComInfo7.Text = value; }}


		public ComInfoDlg()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();	
		}


		/// <summary>
		/// 使用されているすべてのリソースをクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only on explicit disposal, not from a finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.mComInfo1 = new System.Windows.Forms.Label();
			this.mComInfo2 = new System.Windows.Forms.Label();
			this.mComInfo3 = new System.Windows.Forms.Label();
			this.mComInfo4 = new System.Windows.Forms.Label();
			this.mComInfo5 = new System.Windows.Forms.Label();
			this.mComInfo6 = new System.Windows.Forms.Label();
			this.mComInfo7 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// mComInfo1
			// 
			this.mComInfo1.AutoSize = true;
			this.mComInfo1.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.mComInfo1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.mComInfo1.Location = new System.Drawing.Point(23, 37);
			this.mComInfo1.Name = "mComInfo1";
			this.mComInfo1.Size = new System.Drawing.Size(20, 19);
			this.mComInfo1.TabIndex = 48;
			this.mComInfo1.Text = "-";
			// 
			// mComInfo2
			// 
			this.mComInfo2.AutoSize = true;
			this.mComInfo2.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.mComInfo2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.mComInfo2.Location = new System.Drawing.Point(23, 74);
			this.mComInfo2.Name = "mComInfo2";
			this.mComInfo2.Size = new System.Drawing.Size(20, 19);
			this.mComInfo2.TabIndex = 48;
			this.mComInfo2.Text = "-";
			// 
			// mComInfo3
			// 
			this.mComInfo3.AutoSize = true;
			this.mComInfo3.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.mComInfo3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.mComInfo3.Location = new System.Drawing.Point(23, 111);
			this.mComInfo3.Name = "mComInfo3";
			this.mComInfo3.Size = new System.Drawing.Size(20, 19);
			this.mComInfo3.TabIndex = 48;
			this.mComInfo3.Text = "-";
			// 
			// mComInfo4
			// 
			this.mComInfo4.AutoSize = true;
			this.mComInfo4.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.mComInfo4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.mComInfo4.Location = new System.Drawing.Point(23, 147);
			this.mComInfo4.Name = "mComInfo4";
			this.mComInfo4.Size = new System.Drawing.Size(20, 19);
			this.mComInfo4.TabIndex = 48;
			this.mComInfo4.Text = "-";
			// 
			// mComInfo5
			// 
			this.mComInfo5.AutoSize = true;
			this.mComInfo5.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.mComInfo5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.mComInfo5.Location = new System.Drawing.Point(23, 181);
			this.mComInfo5.Name = "mComInfo5";
			this.mComInfo5.Size = new System.Drawing.Size(20, 19);
			this.mComInfo5.TabIndex = 48;
			this.mComInfo5.Text = "-";
			// 
			// mComInfo6
			// 
			this.mComInfo6.AutoSize = true;
			this.mComInfo6.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.mComInfo6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.mComInfo6.Location = new System.Drawing.Point(23, 216);
			this.mComInfo6.Name = "mComInfo6";
			this.mComInfo6.Size = new System.Drawing.Size(20, 19);
			this.mComInfo6.TabIndex = 48;
			this.mComInfo6.Text = "-";
			// 
			// mComInfo7
			// 
			this.mComInfo7.AutoSize = true;
			this.mComInfo7.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.mComInfo7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.mComInfo7.Location = new System.Drawing.Point(23, 255);
			this.mComInfo7.Name = "mComInfo7";
			this.mComInfo7.Size = new System.Drawing.Size(20, 19);
			this.mComInfo7.TabIndex = 48;
			this.mComInfo7.Text = "-";
			// 
			// ComInfoDlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(431, 324);
			this.ControlBox = false;
			this.Controls.Add(this.mComInfo7);
			this.Controls.Add(this.mComInfo6);
			this.Controls.Add(this.mComInfo5);
			this.Controls.Add(this.mComInfo4);
			this.Controls.Add(this.mComInfo3);
			this.Controls.Add(this.mComInfo2);
			this.Controls.Add(this.mComInfo1);
			this.Name = "ComInfoDlg";
			this.ShowInTaskbar = false;
			this.Text = "ComInfoDlg";
			this.TopMost = true;
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
}
