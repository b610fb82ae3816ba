/*
 * Shows the current connection session as rows of a fixed prompt followed by a value. The
 * constructor styles the controls, and InitSessionDetails then places each value label at the
 * right edge of its prompt. OnPaint reads the current values from static members of
 * GUISessionPlugin, draws each changed value directly on the form, stores it in its value label's
 * Text, and sets a flag for that row in update. GetCurrentSessionDetails later invalidates just
 * the flagged rows so they paint again. Dispose clears the plugin's static reference to this form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinDataSource;
using CommonInterfaces;
using ClientInterfaces;
namespace CyreZo
{
	/// <summary>
	/// Shows the details of the current connection session.
	/// </summary>
	public class FrmSessionReport : MDIClientForm
	{
		/// <summary>
		/// Singleton from GUISessionPlugin.Instance(); the rest of the form mostly uses the
		/// plugin's static members.
		/// </summary>
		private GUISessionPlugin guiSessionPlugin = null;
		private ImgButton imgButtonDetailUsage;
		private ImgButton imgButtonRepair;
		private Label lblNetworkName;
		private Label lblProfileName;
		private Label lblDeviceName;
		private Label lblDriverName;
		private Label lblAvgThroughput;
		private Label lblDataTransfer;
		private Label lblConnectionDuration;
		private Label lblObtainedIPaddress;
		private Label lblReportCaption;
		private Label lblNetworkValue;
		private Label lblProfileValue;
		private Label lblProfilesuffix;
		private Label lblDeviceValue;
		
		private Label lblRepairMessage;
		private Label lblDriverValue;
		private Label lblAvgThroughputvalue;
		private Label lblDatatransferValue;
		
		
		private Label lblIPvalue;
		private Label lblDurationValue;

		private PaintEventArgs pntArgs = null;
		/// <summary>
		/// One flag per value row, in the order network, profile, device, driver, throughput, data
		/// transfer, duration, IP. OnPaint writes it and GetCurrentSessionDetails reads it.
		/// </summary>
		private bool[] update = new bool[8];
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private ImgButton imgButtonClose;

		public FrmSessionReport()
		{
			InitializeComponent();
			// The profile name is painted by OnPaint rather than shown by this label, which only
			// stores the text and gives its width.
			lblProfileValue.Visible = false;
			// Any failure here is logged and the form is still built, possibly left partly styled.
			try 
			{
				guiSessionPlugin = GUISessionPlugin.Instance();
				GUIFuncLib.initImgButton2(imgButtonRepair);
				GUIFuncLib.initImgButton2(imgButtonDetailUsage);
				GUIFuncLib.initImgButton2(imgButtonClose);
				lblReportCaption.Text = GUIFuncLib.ActiveLang.getString(Common.FormTitle_SessionReport);
				lblReportCaption.Font = GUIFuncLib.ActiveSkin.FONTS_CAPTION_BOLD;
				// Every data label gets the skin font before InitSessionDetails runs. The
				// auto-sized prompt widths it reads depend on this font.
				this.lblRepairMessage.Font = this.lblDataTransfer.Font = this.lblDatatransferValue.Font = this.lblDeviceName.Font = this.lblDeviceValue.Font = this.lblDriverName.Font = this.lblDriverValue.Font = this.lblDurationValue.Font = this.lblIPvalue.Font = this.lblNetworkName.Font = this.lblNetworkValue.Font = this.lblObtainedIPaddress.Font = this.lblProfileName.Font = this.lblProfilesuffix.Font = this.lblProfileValue.Font = this.lblAvgThroughput.Font = this.lblAvgThroughputvalue.Font = this.lblConnectionDuration.Font = GUIFuncLib.ActiveSkin.FONTS_DATA;
				InitSessionDetails();
				GUISessionPlugin.sessionPluginController.StatusMesaages = GUIFuncLib.ActiveLang.getString(Common.SessionReportAppearing); 
				// set different mdi-client window shape and client region color 
				this.MdiClientFormShape = MDIClientFormShape.Shape_D;
				this.MdiCaptionProperty = MDIClientCaptionProperty.Property_2;
				this.BackColor = GUIFuncLib.ActiveSkin.COLORS_FILL_NEW_PANEL_BACKGROUND;
				this.ClientRegionColor = System.Drawing.Color.White;
				this.CaptionBackgroundColor = GUIFuncLib.ActiveSkin.COLORS_FILL_PANEL_HEADER_BACKGROUND;
				this.ClientOffset = 10;
			} 
			catch (Exception ex) 
			{
				GUIFuncLib.ActiveBugsHandler.Log(ex, "CyreZo");
			}
		}

		/// <summary>
		/// The repair runs on the UI thread. The button stays disabled and the wait cursor stays up
		/// until it returns, and the finally block restores both even when it throws.
		/// </summary>
		private void imgButtonRepair_Click(object sender, System.EventArgs e)
		{
			try 
			{
				this.Cursor = Cursors.WaitCursor;
				imgButtonRepair.Enabled = false;
				GUIFuncLib.RepairNetworkConnection();

			} 
			catch (Exception ex) 
			{
				GUIFuncLib.ActiveBugsHandler.Log(ex, "CyreZo");
			} 
			finally 
			{	
				imgButtonRepair.Enabled = true;
				this.Cursor = Cursors.Arrow;
			}
		}
		
		/// <summary>
		/// Hands the click, with its sender and args, to the plugin's static usage-report handler.
		/// </summary>
		private void imgButtonDetailUsage_Click(object sender, System.EventArgs e)
		{
			GUISessionPlugin.OnClickUsageReport(sender,e);

		}

		private void imgButtonClose_Click(object sender, System.EventArgs e)
		{
			// The form is not closed here. The controller is asked to switch to the main form.
			GUISessionPlugin.sessionPluginController.PerformGUIAct(MainPluginActs.actGotoMainForm);  
		}

		private void InitSessionDetails()
		{
			try
			{
				// The text is set first so the auto-sized prompt takes its final width, and the
				// value label then starts at its right edge. For example, a prompt at Left 25 that
				// is 230 wide puts the value at 255. The same pattern repeats for each row below.
				this.lblNetworkName.Text = "You are Currently connected via ";
				this.lblNetworkValue.Left = this.lblNetworkName.Left + this.lblNetworkName.Size.Width;
				
				this.lblProfileName.Text = "You are Connected using the ";
				this.lblProfileValue.Left = this.lblProfileName.Left + this.lblProfileName.Size.Width;
				// The profile value has no text yet, so the suffix is placed from that label's
				// current width.
				this.lblProfilesuffix.Left = this.lblProfileValue.Left + this.lblProfileValue.Size.Width;


				this.lblDeviceName.Text = "You are Currently using the ";
				this.lblDeviceValue.Left = this.lblDeviceName.Left + this.lblDeviceName.Size.Width;
			
				this.lblDriverName.Text = "The Device Driver currently being used is ";
				this.lblDriverValue.Left = this.lblDriverName.Left + this.lblDriverName.Size.Width;
								
				this.lblAvgThroughput.Text = "The average throughput during the current session is ";
				this.lblAvgThroughputvalue.Left = this.lblAvgThroughput.Left + this.lblAvgThroughput.Size.Width;
			
				this.lblDataTransfer.Text = "Total Data transfered during this session is ";
				this.lblDatatransferValue.Left = this.lblDataTransfer.Left + this.lblDataTransfer.Size.Width;
											
				this.lblConnectionDuration.Text = "You have been connected for ";
				this.lblDurationValue.Left = this.lblConnectionDuration.Left + this.lblConnectionDuration.Size.Width;
			
				this.lblObtainedIPaddress.Text = "Your Current IP Address ";
				this.lblIPvalue.Left = this.lblObtainedIPaddress.Left + this.lblObtainedIPaddress.Size.Width;

				this.lblRepairMessage.Text = "";
							
			}
			catch(Exception ex)
			{
				GUIFuncLib.ActiveBugsHandler.Log(ex, "CyreZo");
			}
			
			
		
		}

		/// <summary>
		/// DoEvents first lets pending messages run, and a pending paint can refresh the flags.
		/// Each flagged row is then invalidated as a strip 22 pixels high, starting at its value
		/// label and as wide as it. That makes OnPaint run again for just those rows.
		/// </summary>
		public void GetCurrentSessionDetails()
		{								
			try
			{	
				Application.DoEvents();
	
				// Index 1 (profile) is set on every paint, so the profile strip is invalidated on
				// every call.
				if(update[0])
					this.Invalidate(new Rectangle(lblNetworkValue.Left, lblNetworkValue.Top, lblNetworkValue.Size.Width, 22));
				if(update[1])
					this.Invalidate(new Rectangle(lblProfileValue.Left, lblProfileValue.Top, lblProfileValue.Size.Width, 22));
				if(update[2])
					this.Invalidate(new Rectangle(lblDeviceValue.Left, lblDeviceValue.Top, lblDeviceValue.Size.Width, 22));
				if(update[3])
					this.Invalidate(new Rectangle(lblDriverValue.Left, lblDriverValue.Top, lblDriverValue.Size.Width, 22));			
				if(update[4])
					this.Invalidate(new Rectangle(lblAvgThroughputvalue.Left, lblAvgThroughputvalue.Top, lblAvgThroughputvalue.Size.Width, 22));			
				if(update[5])
					this.Invalidate(new Rectangle(lblDatatransferValue.Left, lblDatatransferValue.Top, lblDatatransferValue.Size.Width, 22));			
				if(update[6])
					this.Invalidate(new Rectangle(lblDurationValue.Left, lblDurationValue.Top, lblDurationValue.Size.Width, 22));			
				if(update[7])
					this.Invalidate(new Rectangle(lblIPvalue.Left, lblIPvalue.Top, lblIPvalue.Size.Width, 22));
			}
			catch(Exception ex)
			{
				GUIFuncLib.ActiveBugsHandler.Log(ex, "CyreZo");
			}
		}

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			// A new array on each paint makes the flags describe only what this paint drew.
			update = new bool[8];
							
			// A value is drawn only when it differs from the text stored at the last draw. After
			// it is stored, an unchanged value is not drawn again.
			if( GUISessionPlugin.currNetworkName != this.lblNetworkValue.Text)
			{				
				DrawString(e, GUISessionPlugin.currNetworkName, lblNetworkValue.Left, lblNetworkValue.Top);
				lblNetworkValue.Text = GUISessionPlugin.currNetworkName; 
				update[0] = true;
			}
			
			// The profile is drawn on every paint. It is followed by "Profile" in black at the
			// suffix's Left plus the profile label's width, read after that label's text is set.
			// For example, a suffix at Left 150 and a value 80 wide puts "Profile" at x = 230.
			DrawString(e, GUISessionPlugin.currProfileName, lblProfileValue.Left, lblProfileValue.Top);
			lblProfileValue.Text = GUISessionPlugin.currProfileName;
			DrawString(e, "Profile", lblProfilesuffix.Left + lblProfileValue.Size.Width, lblProfileValue.Top, Color.Black);
			update[1] = true;
			

			
				
			if( GUISessionPlugin.currDeviceName != this.lblDeviceValue.Text)
			{
				DrawString(e, GUISessionPlugin.currDeviceName, lblDeviceValue.Left, lblDeviceValue.Top);
				lblDeviceValue.Text = GUISessionPlugin.currDeviceName;
				update[2] = true;
			}
			
			if( GUISessionPlugin.currDriverName != this.lblDriverValue.Text)
			{
				DrawString(e, GUISessionPlugin.currDriverName, lblDriverValue.Left, lblDriverValue.Top);
				lblDriverValue.Text = GUISessionPlugin.currDriverName;
				update[3] = true;
			}
			
			if( GUISessionPlugin.currAvgThroughput != this.lblAvgThroughputvalue.Text)
			{

				// The y comes from the prompt label, which sits on the same row as the value label
				// (Top 192).
				DrawString(e, GUISessionPlugin.currAvgThroughput, lblAvgThroughputvalue.Left, lblAvgThroughput.Top);
				lblAvgThroughputvalue.Text = GUISessionPlugin.currAvgThroughput;
				update[4] = true;
			}
			
			if( GUISessionPlugin.currDataTransfer != this.lblDatatransferValue.Text)
			{
				DrawString(e, GUISessionPlugin.currDataTransfer, lblDatatransferValue.Left, this.lblDataTransfer.Top) ;
				lblDatatransferValue.Text = GUISessionPlugin.currDataTransfer;
				update[5] = true;
			}
			
			if( GUISessionPlugin.currConnectionDuration != this.lblDurationValue.Text)
			{
				DrawString(e, GUISessionPlugin.currConnectionDuration, lblDurationValue.Left, lblDurationValue.Top);
				lblDurationValue.Text = GUISessionPlugin.currConnectionDuration;
				update[6] = true;
			}
			
			if( GUISessionPlugin.currObtainedIPaddress != this.lblIPvalue.Text)
			{
				DrawString(e, GUISessionPlugin.currObtainedIPaddress, lblIPvalue.Left, lblIPvalue.Top);
				lblIPvalue.Text = GUISessionPlugin.currObtainedIPaddress;
				update[7] = true;
			}
		}
		
		/// <summary>
		/// Values are drawn in blue unless a colour is given.
		/// </summary>
		private void DrawString(PaintEventArgs e, string str, int x, int y)
		{
			DrawString(e,str, x,y,Color.Blue);
		}

		/// <summary>
		/// Draws the text in lblAvgThroughput's font, which the constructor set to the skin data
		/// font. A 1-pixel separator in the header colour is drawn 25 pixels below y, from x = 10
		/// to the form width minus 25. The brush and pen are created and disposed on each call.
		/// </summary>
		private void DrawString(PaintEventArgs e, string str, int x, int y, Color color)
		{	
			Brush b = new SolidBrush(color); 
			e.Graphics.DrawString(str, lblAvgThroughput.Font, b, x, y);
			Pen p = new Pen(GUIFuncLib.ActiveSkin.COLORS_FILL_PANEL_HEADER_BACKGROUND, 1);
			e.Graphics.DrawLine(p, 10, y + 25, this.Width - 25, y + 25);		
			b.Dispose();
			p.Dispose();
		}

		/// <summary>
		/// Assigning Text only on a change avoids extra relayout and redraw of the label.
		/// </summary>
		private void UpdateLabel(Label label, string val)
		{
			if(label.Text != val)
				label.Text = val;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer layout. Rows step down 32 pixels from y = 64 to 288, each value label starts
		/// with no text, and the Repair button starts hidden.
		/// </summary>
		private void InitializeComponent()
		{
			this.imgButtonDetailUsage = new ImgButton();
			this.imgButtonRepair = new ImgButton();
			this.lblNetworkName = new Label();
			this.lblProfileName = new Label();
			this.lblDeviceName = new Label();
			this.lblDriverName = new Label();
			this.lblAvgThroughput = new Label();
			this.lblDataTransfer = new Label();
			this.lblConnectionDuration = new Label();
			this.lblObtainedIPaddress = new Label();
			this.lblReportCaption = new Label();
			this.lblNetworkValue = new Label();
			this.lblProfileValue = new Label();
			this.lblProfilesuffix = new Label();
			this.lblDeviceValue = new Label();
			this.lblDriverValue = new Label();
			this.lblAvgThroughputvalue = new Label();
			this.lblDatatransferValue = new Label();
			this.lblIPvalue = new Label();
			this.lblRepairMessage = new Label();
			this.lblDurationValue = new Label();
			this.imgButtonClose = new ImgButton();
			this.SuspendLayout();
			// 
			// imgButtonDetailUsage
			// 
			this.imgButtonDetailUsage.AutoSize = false;
			this.imgButtonDetailUsage.Caption = "Usage Report";
			this.imgButtonDetailUsage.CaptionAlignment = false;
			this.imgButtonDetailUsage.CaptionAtBottom = false;
			this.imgButtonDetailUsage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.imgButtonDetailUsage.ImageOff = null;
			this.imgButtonDetailUsage.ImageOn = null;
			this.imgButtonDetailUsage.Location = new System.Drawing.Point(480, 344);
			this.imgButtonDetailUsage.Name = "imgButtonDetailUsage";
			this.imgButtonDetailUsage.ShowFocusRect = false;
			this.imgButtonDetailUsage.Size = new System.Drawing.Size(107, 24);
			this.imgButtonDetailUsage.TabIndex = 10;
			this.imgButtonDetailUsage.Click += new System.EventHandler(this.imgButtonDetailUsage_Click);
			// 
			// imgButtonRepair
			// 
			this.imgButtonRepair.AutoSize = false;
			this.imgButtonRepair.Caption = "Repair";
			this.imgButtonRepair.CaptionAlignment = false;
			this.imgButtonRepair.CaptionAtBottom = false;
			this.imgButtonRepair.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.imgButtonRepair.ImageOff = null;
			this.imgButtonRepair.ImageOn = null;
			this.imgButtonRepair.Location = new System.Drawing.Point(576, 296);
			this.imgButtonRepair.Name = "imgButtonRepair";
			this.imgButtonRepair.ShowFocusRect = false;
			this.imgButtonRepair.Size = new System.Drawing.Size(64, 24);
			this.imgButtonRepair.TabIndex = 9;
			this.imgButtonRepair.Visible = false;
			this.imgButtonRepair.Click += new System.EventHandler(this.imgButtonRepair_Click);
			// 
			// lblNetworkName
			// 
			this.lblNetworkName.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lblNetworkName.AutoSize = true;
			this.lblNetworkName.BackColor = System.Drawing.Color.Transparent;
			this.lblNetworkName.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblNetworkName.Location = new System.Drawing.Point(25, 64);
			this.lblNetworkName.Name = "lblNetworkName";
			this.lblNetworkName.Size = new System.Drawing.Size(116, 19);
			this.lblNetworkName.TabIndex = 11;
			this.lblNetworkName.Text = "lblNetworkName";
			// 
			// lblProfileName
			// 
			this.lblProfileName.AutoSize = true;
			this.lblProfileName.BackColor = System.Drawing.Color.Transparent;
			this.lblProfileName.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblProfileName.Location = new System.Drawing.Point(25, 96);
			this.lblProfileName.Name = "lblProfileName";
			this.lblProfileName.Size = new System.Drawing.Size(102, 19);
			this.lblProfileName.TabIndex = 12;
			this.lblProfileName.Text = "lblProfileName";
			// 
			// lblDeviceName
			// 
			this.lblDeviceName.AutoSize = true;
			this.lblDeviceName.BackColor = System.Drawing.Color.Transparent;
			this.lblDeviceName.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblDeviceName.Location = new System.Drawing.Point(25, 128);
			this.lblDeviceName.Name = "lblDeviceName";
			this.lblDeviceName.Size = new System.Drawing.Size(104, 19);
			this.lblDeviceName.TabIndex = 13;
			this.lblDeviceName.Text = "lblDeviceName";
			// 
			// lblDriverName
			// 
			this.lblDriverName.AutoSize = true;
			this.lblDriverName.BackColor = System.Drawing.Color.Transparent;
			this.lblDriverName.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblDriverName.Location = new System.Drawing.Point(25, 160);
			this.lblDriverName.Name = "lblDriverName";
			this.lblDriverName.Size = new System.Drawing.Size(101, 19);
			this.lblDriverName.TabIndex = 14;
			this.lblDriverName.Text = "lblDriverName";
			// 
			// lblAvgThroughput
			// 
			this.lblAvgThroughput.AutoSize = true;
			this.lblAvgThroughput.BackColor = System.Drawing.Color.Transparent;
			this.lblAvgThroughput.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblAvgThroughput.Location = new System.Drawing.Point(25, 192);
			this.lblAvgThroughput.Name = "lblAvgThroughput";
			this.lblAvgThroughput.Size = new System.Drawing.Size(124, 19);
			this.lblAvgThroughput.TabIndex = 15;
			this.lblAvgThroughput.Text = "lblAvgThroughput";
			// 
			// lblDataTransfer
			// 
			this.lblDataTransfer.AutoSize = true;
			this.lblDataTransfer.BackColor = System.Drawing.Color.Transparent;
			this.lblDataTransfer.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblDataTransfer.Location = new System.Drawing.Point(25, 224);
			this.lblDataTransfer.Name = "lblDataTransfer";
			this.lblDataTransfer.Size = new System.Drawing.Size(108, 19);
			this.lblDataTransfer.TabIndex = 16;
			this.lblDataTransfer.Text = "lblDataTransfer";
			// 
			// lblConnectionDuration
			// 
			this.lblConnectionDuration.AutoSize = true;
			this.lblConnectionDuration.BackColor = System.Drawing.Color.Transparent;
			this.lblConnectionDuration.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblConnectionDuration.Location = new System.Drawing.Point(25, 256);
			this.lblConnectionDuration.Name = "lblConnectionDuration";
			this.lblConnectionDuration.Size = new System.Drawing.Size(154, 19);
			this.lblConnectionDuration.TabIndex = 17;
			this.lblConnectionDuration.Text = "lblConnectionDuration";
			// 
			// lblObtainedIPaddress
			// 
			this.lblObtainedIPaddress.AutoSize = true;
			this.lblObtainedIPaddress.BackColor = System.Drawing.Color.Transparent;
			this.lblObtainedIPaddress.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblObtainedIPaddress.Location = new System.Drawing.Point(25, 288);
			this.lblObtainedIPaddress.Name = "lblObtainedIPaddress";
			this.lblObtainedIPaddress.Size = new System.Drawing.Size(147, 19);
			this.lblObtainedIPaddress.TabIndex = 18;
			this.lblObtainedIPaddress.Text = "lblObtainedIPaddress";
			// 
			// lblReportCaption
			// 
			this.lblReportCaption.AutoSize = true;
			this.lblReportCaption.BackColor = System.Drawing.Color.Transparent;
			this.lblReportCaption.Font = new System.Drawing.Font("Verdana", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblReportCaption.ForeColor = System.Drawing.SystemColors.Highlight;
			this.lblReportCaption.Location = new System.Drawing.Point(17, 16);
			this.lblReportCaption.Name = "lblReportCaption";
			this.lblReportCaption.Size = new System.Drawing.Size(215, 33);
			this.lblReportCaption.TabIndex = 19;
			this.lblReportCaption.Text = "lblReportCaption";
			// 
			// lblNetworkValue
			// 
			this.lblNetworkValue.AutoSize = true;
			this.lblNetworkValue.BackColor = System.Drawing.Color.Transparent;
			this.lblNetworkValue.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblNetworkValue.ForeColor = System.Drawing.Color.MediumBlue;
			this.lblNetworkValue.Location = new System.Drawing.Point(176, 64);
			this.lblNetworkValue.Name = "lblNetworkValue";
			this.lblNetworkValue.Size = new System.Drawing.Size(0, 19);
			this.lblNetworkValue.TabIndex = 20;
			// 
			// lblProfileValue
			// 
			this.lblProfileValue.AutoSize = true;
			this.lblProfileValue.BackColor = System.Drawing.Color.Transparent;
			this.lblProfileValue.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblProfileValue.ForeColor = System.Drawing.Color.MediumBlue;
			this.lblProfileValue.Location = new System.Drawing.Point(150, 96);
			this.lblProfileValue.Name = "lblProfileValue";
			this.lblProfileValue.Size = new System.Drawing.Size(0, 19);
			this.lblProfileValue.TabIndex = 22;
			// 
			// lblProfilesuffix
			// 
			this.lblProfilesuffix.AutoSize = true;
			this.lblProfilesuffix.BackColor = System.Drawing.Color.Transparent;
			this.lblProfilesuffix.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblProfilesuffix.Location = new System.Drawing.Point(237, 96);
			this.lblProfilesuffix.Name = "lblProfilesuffix";
			this.lblProfilesuffix.Size = new System.Drawing.Size(0, 19);
			this.lblProfilesuffix.TabIndex = 23;
			// 
			// lblDeviceValue
			// 
			this.lblDeviceValue.AutoSize = true;
			this.lblDeviceValue.BackColor = System.Drawing.Color.Transparent;
			this.lblDeviceValue.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblDeviceValue.ForeColor = System.Drawing.Color.MediumBlue;
			this.lblDeviceValue.Location = new System.Drawing.Point(152, 128);
			this.lblDeviceValue.Name = "lblDeviceValue";
			this.lblDeviceValue.Size = new System.Drawing.Size(0, 19);
			this.lblDeviceValue.TabIndex = 24;
			// 
			// lblDriverValue
			// 
			this.lblDriverValue.AutoSize = true;
			this.lblDriverValue.BackColor = System.Drawing.Color.Transparent;
			this.lblDriverValue.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblDriverValue.ForeColor = System.Drawing.Color.MediumBlue;
			this.lblDriverValue.Location = new System.Drawing.Point(160, 160);
			this.lblDriverValue.Name = "lblDriverValue";
			this.lblDriverValue.Size = new System.Drawing.Size(0, 19);
			this.lblDriverValue.TabIndex = 25;
			// 
			// lblAvgThroughputvalue
			// 
			this.lblAvgThroughputvalue.AutoSize = true;
			this.lblAvgThroughputvalue.BackColor = System.Drawing.Color.Transparent;
			this.lblAvgThroughputvalue.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblAvgThroughputvalue.ForeColor = System.Drawing.Color.MediumBlue;
			this.lblAvgThroughputvalue.Location = new System.Drawing.Point(176, 192);
			this.lblAvgThroughputvalue.Name = "lblAvgThroughputvalue";
			this.lblAvgThroughputvalue.Size = new System.Drawing.Size(0, 19);
			this.lblAvgThroughputvalue.TabIndex = 26;
			// 
			// lblDatatransferValue
			// 
			this.lblDatatransferValue.AutoSize = true;
			this.lblDatatransferValue.BackColor = System.Drawing.Color.Transparent;
			this.lblDatatransferValue.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblDatatransferValue.ForeColor = System.Drawing.Color.MediumBlue;
			this.lblDatatransferValue.Location = new System.Drawing.Point(168, 224);
			this.lblDatatransferValue.Name = "lblDatatransferValue";
			this.lblDatatransferValue.Size = new System.Drawing.Size(0, 19);
			this.lblDatatransferValue.TabIndex = 27;
			// 
			// lblIPvalue
			// 
			this.lblIPvalue.AutoSize = true;
			this.lblIPvalue.BackColor = System.Drawing.Color.Transparent;
			this.lblIPvalue.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblIPvalue.ForeColor = System.Drawing.Color.MediumBlue;
			this.lblIPvalue.Location = new System.Drawing.Point(195, 288);
			this.lblIPvalue.Name = "lblIPvalue";
			this.lblIPvalue.Size = new System.Drawing.Size(0, 19);
			this.lblIPvalue.TabIndex = 29;
			// 
			// lblRepairMessage
			// 
			this.lblRepairMessage.AutoSize = true;
			this.lblRepairMessage.BackColor = System.Drawing.Color.Transparent;
			this.lblRepairMessage.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblRepairMessage.Location = new System.Drawing.Point(25, 320);
			this.lblRepairMessage.Name = "lblRepairMessage";
			this.lblRepairMessage.Size = new System.Drawing.Size(121, 19);
			this.lblRepairMessage.TabIndex = 37;
			this.lblRepairMessage.Text = "lblRepairMessage";
			// 
			// lblDurationValue
			// 
			this.lblDurationValue.AutoSize = true;
			this.lblDurationValue.BackColor = System.Drawing.Color.Transparent;
			this.lblDurationValue.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblDurationValue.ForeColor = System.Drawing.Color.MediumBlue;
			this.lblDurationValue.Location = new System.Drawing.Point(200, 256);
			this.lblDurationValue.Name = "lblDurationValue";
			this.lblDurationValue.Size = new System.Drawing.Size(0, 19);
			this.lblDurationValue.TabIndex = 38;
			// 
			// imgButtonClose
			// 
			this.imgButtonClose.AutoSize = false;
			this.imgButtonClose.Caption = "Close";
			this.imgButtonClose.CaptionAlignment = false;
			this.imgButtonClose.CaptionAtBottom = false;
			this.imgButtonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.imgButtonClose.ImageOff = null;
			this.imgButtonClose.ImageOn = null;
			this.imgButtonClose.Location = new System.Drawing.Point(608, 344);
			this.imgButtonClose.Name = "imgButtonClose";
			this.imgButtonClose.ShowFocusRect = false;
			this.imgButtonClose.Size = new System.Drawing.Size(107, 24);
			this.imgButtonClose.TabIndex = 39;
			this.imgButtonClose.Click += new System.EventHandler(this.imgButtonClose_Click);
			// 
			// FrmSessionReport
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(7, 16);
			this.ClientCaptionFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ClientSize = new System.Drawing.Size(736, 392);
			this.Controls.Add(this.imgButtonClose);
			this.Controls.Add(this.lblDurationValue);
			this.Controls.Add(this.lblRepairMessage);
			this.Controls.Add(this.lblReportCaption);
			this.Controls.Add(this.lblObtainedIPaddress);
			this.Controls.Add(this.lblConnectionDuration);
			this.Controls.Add(this.lblDataTransfer);
			this.Controls.Add(this.lblAvgThroughput);
			this.Controls.Add(this.lblDriverName);
			this.Controls.Add(this.lblDeviceName);
			this.Controls.Add(this.lblProfileName);
			this.Controls.Add(this.lblNetworkName);
			this.Controls.Add(this.lblIPvalue);
			this.Controls.Add(this.lblDatatransferValue);
			this.Controls.Add(this.lblAvgThroughputvalue);
			this.Controls.Add(this.lblDriverValue);
			this.Controls.Add(this.lblDeviceValue);
			this.Controls.Add(this.lblProfilesuffix);
			this.Controls.Add(this.lblProfileValue);
			this.Controls.Add(this.lblNetworkValue);
			this.Controls.Add(this.imgButtonDetailUsage);
			this.Controls.Add(this.imgButtonRepair);
			this.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "FrmSessionReport";
			this.ResumeLayout(false);

		}
		#endregion
		

		/// <summary>
		/// The plugin's static reference is cleared before the disposing check, so it is cleared on
		/// both the disposing and the finalizer paths.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			GUISessionPlugin.frmSessionReport = null;
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}

}
