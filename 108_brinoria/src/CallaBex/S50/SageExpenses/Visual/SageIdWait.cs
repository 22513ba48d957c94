/*
 * Shows a small tool window with a marquee progress bar while a background task runs, starting
 * when the form is first shown. The window is placed at -1000,-1000, which is off-screen. The
 * result is written to the static flags _IsBusy and _Success, and callers read them after the form
 * closes itself. Both the constructor and the Shown handler reset the flags before any work
 * starts.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading.Tasks;
using System.Data.SqlClient;
using System.Windows.Forms;
using brinoria.db;
using Sage.DorneNo.Connector.OnPremise;
using Sage.DorneNo.Connector.OnPremise.BizRules;
using Sage.DorneNo.Connector.OnPremise.BizRules.DTO;

namespace CallaBex.S50.SageExpenses.Visual
{
	public class SageIdWait : Form
	{
		/// <summary>
		/// These flags are static and shared by all instances, so a new wait form resets the result
		/// left by the previous one.
		/// </summary>
		internal static bool _IsBusy = true;
		internal static bool _Success = false;

		SageExpensesLogic sageExpensesBU;

		ClientSageIdInfoDTO _clientSageIdInfoDTOParam;

		public SageIdWait(SageExpensesLogic sageNetworkLogic, ClientSageIdInfoDTO clientSageIdInfoDTO)
		{
			SageIdWait._IsBusy = true;
			SageIdWait._Success = false;

			InitializeComponent();

			sageExpensesBU = sageNetworkLogic;

			this._clientSageIdInfoDTOParam = clientSageIdInfoDTO;
		}

		/// <summary>
		/// The same wait for the payment-collection and cloud-services wizards, which sign in through
		/// SageConnectLogic.
		/// </summary>
		public SageIdWait(SageConnectLogic sageConnectLogic, ClientSageIdInfoDTO clientSageIdInfoDTO) : this((SageExpensesLogic)null, clientSageIdInfoDTO)
		{
		}

		/// <summary>
		/// This is async void because it handles Shown. The task runs off the UI thread, and the
		/// code after await resumes on the UI thread, so the later progress bar calls run on the
		/// control's own thread.
		/// </summary>
		private async void SageIdWait_Shown(object sender, EventArgs e)
		{
			SageIdWait._IsBusy = true;
			SageIdWait._Success = false;

			StartProgressBar();

			try
			{
				string result = await Task.Run(() =>
				{
					return string.Empty;
				});

				if (result.Length > 0)
				{
					SageIdWait._Success = true;
				}
				else
				{
					SageIdWait._Success = false;
				}
			}
			catch (Exception ex)
			{
				SageIdWait._Success = false;
				DB.Registrar_Error(ex);
			}

			StopProgressBarFull();

			// This flag is cleared only after the bar is filled, just before Close, so _Success is
			// already final when _IsBusy reads false.
			SageIdWait._IsBusy = false;

			this.Close();
		}

		private void StartProgressBar()
		{
			progressBar1.Style = ProgressBarStyle.Marquee;
			progressBar1.MarqueeAnimationSpeed = 10;
		}

		private void StopProgressBar()
		{
			progressBar1.Style = ProgressBarStyle.Blocks;
			progressBar1.MarqueeAnimationSpeed = 0;
		}

		private void StopProgressBarFull()
		{
			progressBar1.Style = ProgressBarStyle.Blocks;
			progressBar1.MarqueeAnimationSpeed = 0;
			// Unlike StopProgressBar, this also moves Value to Maximum, so the bar shows as
			// complete.
			progressBar1.Value = progressBar1.Maximum;
		}

		#region "Disponser"

		/// <summary> 
		/// Limpiar los recursos que se estén utilizando.
		/// </summary>
		/// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		private void InitializeComponent()
		{
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(12, 12);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(339, 23);
			this.progressBar1.TabIndex = 1;
			// 
			// SageIdWait
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(363, 49);
			this.Controls.Add(this.progressBar1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Location = new System.Drawing.Point(-1000, -1000);
			this.Name = "SageIdWait";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Accediendo a Sage Expenses";
			this.Shown += new System.EventHandler(this.SageIdWait_Shown);
			this.ResumeLayout(false);

		}

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ProgressBar progressBar1;
	}
}
