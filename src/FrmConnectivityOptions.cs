using System;
using System.Drawing;
using System.Windows.Forms;
using GUIFuncLib;
using System.ComponentModel;
using System.IO;

namespace CyreZo
{
	/// <summary>
	/// Displays the connectivity options that are available from the 
	/// respective plugins that provide the session services
	/// </summary>
	public partial class FrmConnectivityOptions: MDIClientForm
	{
		#region Private Variables

		/// <summary>
		/// Unknown Service provider
		/// </summary>
		private const string UNDETECTED_SERVICE = "No service" ;

		/// <summary>
		/// Unknwon Credentials profile
		/// </summary>
		private const string UNDETECTED_PROFILE = "None" ;

		/// <summary>
		/// Holds the type of GSM connection available - GPRS or UMTS
		/// </summary>
		private string simNetworkType ;

		/// <summary>
		/// Whether the connection with the network
		/// is already opened or closed
		/// </summary>
		private bool currentConnectionState	= false ;

		/// <summary>
		/// Holds reference to the tool tip
		/// </summary>
		private ToolTip pluginTooltip ;

		#endregion

		/// <summary>
		/// Creates instance of the class FrmConnectivityOptions
		/// that displays the list of services available
		/// </summary>
		public FrmConnectivityOptions( )
		{
			InitializeComponent( ) ;

			// Create instance of the tool tip
			pluginTooltip = new ToolTip( ) ;
			this.guiSessionPlugin = GUISessionPlugin.Instance( ) ;

			// Check whether any network is implementing the switchable network interface
			devPlugin = (DevicePlugin)GUIFuncLib.GetActivePlugin( NetworkType.KeyUMTS ) ;

			// If UMTS plugin is found
			if ( devPlugin != null )
			{
				this.simNetworkType	= GUIFuncLib.ActiveLang.getString( Common.UMTS ) ;
					
				// Attach handler for detecting the network switch
				((ISwitchableNetwork) devPlugin).NetworkSwitched	+= new StateChangedDelegate( OnNetworkSwitched ) ;
			}
			else
			{
				// Check whether GPRS network is supported with network switchable interface
				devPlugin = (DevicePlugin)GUIFuncLib.GetActivePlugin( NetworkType.KeyGPRS ) ;

				// If GPRS plugin is found
				if ( devPlugin != null )
					((ISwitchableNetwork) devPlugin).NetworkSwitched	+= new StateChangedDelegate( OnNetworkSwitched ) ;
			
				// Set the network type as GPRS when switch interface is not supported
				this.simNetworkType	= GUIFuncLib.ActiveLang.getString( Common.GPRS ) ;
			}

			// Attach event handler for session plugin events
			guiSessionPlugin.ChangeConnectionState	+= new GUISessionPlugin.SessionReportDelegate( OnChangeConnectionState ) ;
	
			currentConnectionState	= false ;	

			// Fetch the default profile
			fetchDefaultProfile( ) ;

			// Update the capabilities
			initCheckPluginSupport( ) ;

			// Initialize the labels
			initLabels();

			// Initialize the buttons
			initButtons();

			// Get the information from the session management plugin
			initIndicators();
		}

		/// <summary>
		/// Do necessary clean-up
		/// </summary>
		/// <param name="disposing">Whether to Release only managed/all resources</param>
		protected override void Dispose(bool disposing)
		{
			GUISessionPlugin.frmConnectivityOptions = null ;

			// Detach the event handler
			guiSessionPlugin.ChangeConnectionState	-= new GUISessionPlugin.SessionReportDelegate( OnChangeConnectionState ) ;
			if ( devPlugin != null )
				((ISwitchableNetwork) devPlugin).NetworkSwitched	-= new StateChangedDelegate( OnNetworkSwitched ) ;
			
			if( disposing )
			{
				if(components != null)
					components.Dispose();
				pluginTooltip.Dispose( ) ;
			}

			// Must call the base class implementation for proper clean-up
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmConnectivityOptions));
			this.indicator25Gn3G = new Indicator();
			this.indicatorWLAN = new Indicator();
			this.indicatorLAN = new Indicator();
			this.indicatorDialup = new Indicator();
			this.indicatorSMS = new Indicator();
			this.indicatorLDB = new Indicator();
			this.lblGPRSProvider = new System.Windows.Forms.Label();
			this.lblWLANProvider = new System.Windows.Forms.Label();
			this.lblLANProvider = new System.Windows.Forms.Label();
			this.lblDIALUPProvider = new System.Windows.Forms.Label();
			this.lblGPRSAvailable1 = new System.Windows.Forms.Label();
			this.lblGPRStext = new System.Windows.Forms.Label();
			this.lblGPRSAvailable2 = new System.Windows.Forms.Label();
			this.lblGPRSProfileText = new System.Windows.Forms.Label();
			this.lblGPRSProfileName = new System.Windows.Forms.Label();
			this.lblWLANProfileName = new System.Windows.Forms.Label();
			this.lblWLANProfileText = new System.Windows.Forms.Label();
			this.lblWLANAvailable = new System.Windows.Forms.Label();
			this.lblLANProfileName = new System.Windows.Forms.Label();
			this.lblLANProfileText = new System.Windows.Forms.Label();
			this.lblLANAvailable = new System.Windows.Forms.Label();
			this.lblDIALUPProfileName = new System.Windows.Forms.Label();
			this.lblDIALUPProfileText = new System.Windows.Forms.Label();
			this.lblDIALUPAvailable = new System.Windows.Forms.Label();
			this.lblSMSsuffix = new System.Windows.Forms.Label();
			this.lblSMSprefix = new System.Windows.Forms.Label();
			this.lblLDBtext = new System.Windows.Forms.Label();
			this.lblReportCaption = new System.Windows.Forms.Label();
			this.lblSMSCount = new System.Windows.Forms.Label();
			this.pbGPRSvpnLock = new System.Windows.Forms.PictureBox();
			this.pbWLANvpnLock = new System.Windows.Forms.PictureBox();
			this.pbLANvpnLock = new System.Windows.Forms.PictureBox();
			this.pbDIALUPvpnLock = new System.Windows.Forms.PictureBox();
      this.imgButtonConnectGprs = new ImgButton();
      this.imgButtonConnectWlan = new ImgButton();
      this.imgButtonConnectLan = new ImgButton();
      this.imgButtonConnectDial = new ImgButton();
      this.imgButtonConnectWlanMgr = new ImgButton();
      this.imgButtonConnectLdb = new ImgButton();
      this.imgButtonConnectSms = new ImgButton();
			this.pnlLdb = new System.Windows.Forms.Panel();
			this.pnlLdb.SuspendLayout();
			this.SuspendLayout();
			// 
			// indicator25Gn3G
			// 
			this.indicator25Gn3G.BackgroundChar = '\0';
			this.indicator25Gn3G.Caption = "";
			this.indicator25Gn3G.CaptionImage = ((System.Drawing.Image)(resources.GetObject("indicator25Gn3G.CaptionImage")));
			this.indicator25Gn3G.CharColor = System.Drawing.Color.Blue;
			this.indicator25Gn3G.DotImage = null;
			this.indicator25Gn3G.DotMargin = 2;
			this.indicator25Gn3G.Dots = 0;
			this.indicator25Gn3G.Location = new System.Drawing.Point(64, 56);
			this.indicator25Gn3G.Name = "indicator25Gn3G";
			this.indicator25Gn3G.ScrollInterval = ((long)(200));
			this.indicator25Gn3G.Size = new System.Drawing.Size(40, 40);
			this.indicator25Gn3G.TabIndex = 0;
			// 
			// indicatorWLAN
			// 
			this.indicatorWLAN.BackgroundChar = '\0';
			this.indicatorWLAN.Caption = "";
			this.indicatorWLAN.CaptionImage = ((System.Drawing.Image)(resources.GetObject("indicatorWLAN.CaptionImage")));
			this.indicatorWLAN.CharColor = System.Drawing.Color.Blue;
			this.indicatorWLAN.DotImage = null;
			this.indicatorWLAN.DotMargin = 2;
			this.indicatorWLAN.Dots = 0;
			this.indicatorWLAN.Location = new System.Drawing.Point(64, 112);
			this.indicatorWLAN.Name = "indicatorWLAN";
			this.indicatorWLAN.ScrollInterval = ((long)(200));
			this.indicatorWLAN.Size = new System.Drawing.Size(40, 40);
			this.indicatorWLAN.TabIndex = 1;
			// 
			// indicatorLAN
			// 
			this.indicatorLAN.BackgroundChar = '\0';
			this.indicatorLAN.Caption = "";
			this.indicatorLAN.CaptionImage = ((System.Drawing.Image)(resources.GetObject("indicatorLAN.CaptionImage")));
			this.indicatorLAN.CharColor = System.Drawing.Color.Blue;
			this.indicatorLAN.DotImage = null;
			this.indicatorLAN.DotMargin = 2;
			this.indicatorLAN.Dots = 0;
			this.indicatorLAN.Location = new System.Drawing.Point(64, 168);
			this.indicatorLAN.Name = "indicatorLAN";
			this.indicatorLAN.ScrollInterval = ((long)(200));
			this.indicatorLAN.Size = new System.Drawing.Size(40, 40);
			this.indicatorLAN.TabIndex = 2;
			// 
			// indicatorDialup
			// 
			this.indicatorDialup.BackgroundChar = '\0';
			this.indicatorDialup.Caption = "";
			this.indicatorDialup.CaptionImage = ((System.Drawing.Image)(resources.GetObject("indicatorDialup.CaptionImage")));
			this.indicatorDialup.CharColor = System.Drawing.Color.Blue;
			this.indicatorDialup.DotImage = null;
			this.indicatorDialup.DotMargin = 2;
			this.indicatorDialup.Dots = 0;
			this.indicatorDialup.Location = new System.Drawing.Point(64, 224);
			this.indicatorDialup.Name = "indicatorDialup";
			this.indicatorDialup.ScrollInterval = ((long)(200));
			this.indicatorDialup.Size = new System.Drawing.Size(40, 40);
			this.indicatorDialup.TabIndex = 3;
			// 
			// indicatorSMS
			// 
			this.indicatorSMS.BackgroundChar = '\0';
			this.indicatorSMS.Caption = "";
			this.indicatorSMS.CaptionImage = ((System.Drawing.Image)(resources.GetObject("indicatorSMS.CaptionImage")));
			this.indicatorSMS.CharColor = System.Drawing.Color.Blue;
			this.indicatorSMS.DotImage = null;
			this.indicatorSMS.DotMargin = 2;
			this.indicatorSMS.Dots = 0;
			this.indicatorSMS.Location = new System.Drawing.Point(64, 296);
			this.indicatorSMS.Name = "indicatorSMS";
			this.indicatorSMS.ScrollInterval = ((long)(200));
			this.indicatorSMS.Size = new System.Drawing.Size(40, 40);
			this.indicatorSMS.TabIndex = 4;
			// 
			// lblGPRSProvider
			// 
			this.lblGPRSProvider.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblGPRSProvider.ForeColor = System.Drawing.Color.RoyalBlue;
			this.lblGPRSProvider.Location = new System.Drawing.Point(112, 64);
			this.lblGPRSProvider.Name = "lblGPRSProvider";
			this.lblGPRSProvider.Size = new System.Drawing.Size(88, 16);
			this.lblGPRSProvider.TabIndex = 5;
			this.lblGPRSProvider.Text = GUIFuncLib.ActiveLang.getString( Common.Label_NoService );
			this.lblGPRSProvider.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblWLANProvider
			// 
			this.lblWLANProvider.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblWLANProvider.ForeColor = System.Drawing.Color.RoyalBlue;
			this.lblWLANProvider.Location = new System.Drawing.Point(112, 120);
			this.lblWLANProvider.Name = "lblWLANProvider";
			this.lblWLANProvider.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.lblWLANProvider.Size = new System.Drawing.Size(88, 16);
			this.lblWLANProvider.TabIndex = 6;
			this.lblWLANProvider.Text = "0";
			this.lblWLANProvider.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblLANProvider
			// 
			this.lblLANProvider.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblLANProvider.ForeColor = System.Drawing.Color.RoyalBlue;
			this.lblLANProvider.Location = new System.Drawing.Point(112, 176);
			this.lblLANProvider.Name = "lblLANProvider";
			this.lblLANProvider.Size = new System.Drawing.Size(88, 16);
			this.lblLANProvider.TabIndex = 7;
			this.lblLANProvider.Text = GUIFuncLib.ActiveLang.getString( Common.LAN );
			this.lblLANProvider.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblDIALUPProvider
			// 
			this.lblDIALUPProvider.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblDIALUPProvider.ForeColor = System.Drawing.Color.RoyalBlue;
			this.lblDIALUPProvider.Location = new System.Drawing.Point(112, 232);
			this.lblDIALUPProvider.Name = "lblDIALUPProvider";
			this.lblDIALUPProvider.Size = new System.Drawing.Size(88, 16);
			this.lblDIALUPProvider.TabIndex = 8;
			this.lblDIALUPProvider.Text = GUIFuncLib.ActiveLang.getString( Common.Dialup );
			this.lblDIALUPProvider.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblGPRSAvailable1
			// 
			this.lblGPRSAvailable1.AutoSize = true;
			this.lblGPRSAvailable1.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblGPRSAvailable1.Location = new System.Drawing.Point(208, 64);
			this.lblGPRSAvailable1.Name = "lblGPRSAvailable1";
			this.lblGPRSAvailable1.Size = new System.Drawing.Size(108, 19);
			this.lblGPRSAvailable1.TabIndex = 10;
			this.lblGPRSAvailable1.Text = GUIFuncLib.ActiveLang.getString( Common.Label_IsAvailableFor );
			// 
			// lblGPRStext
			// 
			this.lblGPRStext.AutoSize = true;
			this.lblGPRStext.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblGPRStext.ForeColor = System.Drawing.Color.RoyalBlue;
			this.lblGPRStext.Location = new System.Drawing.Point(312, 64);
			this.lblGPRStext.Name = "lblGPRStext";
			this.lblGPRStext.Size = new System.Drawing.Size(45, 19);
			this.lblGPRStext.TabIndex = 11;
			this.lblGPRStext.Text = GUIFuncLib.ActiveLang.getString( Common.GPRS ) ;
			// 
			// lblGPRSAvailable2
			// 
			this.lblGPRSAvailable2.AutoSize = true;
			this.lblGPRSAvailable2.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblGPRSAvailable2.Location = new System.Drawing.Point(360, 64);
			this.lblGPRSAvailable2.Name = "lblGPRSAvailable2";
			this.lblGPRSAvailable2.Size = new System.Drawing.Size(58, 19);
			this.lblGPRSAvailable2.TabIndex = 12;
			this.lblGPRSAvailable2.Text = GUIFuncLib.ActiveLang.getString( Common.Label_Access );
			// 
			// lblGPRSProfileText
			// 
			this.lblGPRSProfileText.AutoSize = true;
			this.lblGPRSProfileText.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblGPRSProfileText.Location = new System.Drawing.Point(208, 88);
			this.lblGPRSProfileText.Name = "lblGPRSProfileText";
			this.lblGPRSProfileText.Size = new System.Drawing.Size(192, 19);
			this.lblGPRSProfileText.TabIndex = 13;
			this.lblGPRSProfileText.Text = "Your default Profile is set to";
			// 
			// lblGPRSProfileName
			// 
			this.lblGPRSProfileName.AutoSize = true;
			this.lblGPRSProfileName.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblGPRSProfileName.ForeColor = System.Drawing.Color.RoyalBlue;
			this.lblGPRSProfileName.Location = new System.Drawing.Point(408, 88);
			this.lblGPRSProfileName.Name = "lblGPRSProfileName";
			this.lblGPRSProfileName.Size = new System.Drawing.Size(45, 19);
			this.lblGPRSProfileName.TabIndex = 14;
			this.lblGPRSProfileName.Text = GUIFuncLib.ActiveLang.getString( Common.GPRS ) ;
			// 
			// lblWLANProfileName
			// 
			this.lblWLANProfileName.AutoSize = true;
			this.lblWLANProfileName.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblWLANProfileName.ForeColor = System.Drawing.Color.RoyalBlue;
			this.lblWLANProfileName.Location = new System.Drawing.Point(416, 144);
			this.lblWLANProfileName.Name = "lblWLANProfileName";
			this.lblWLANProfileName.Size = new System.Drawing.Size(14, 19);
			this.lblWLANProfileName.TabIndex = 18;
			this.lblWLANProfileName.Text = "p";
			// 
			// lblWLANProfileText
			// 
			this.lblWLANProfileText.AutoSize = true;
			this.lblWLANProfileText.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblWLANProfileText.Location = new System.Drawing.Point(208, 144);
			this.lblWLANProfileText.Name = "lblWLANProfileText";
			this.lblWLANProfileText.Size = new System.Drawing.Size(192, 19);
			this.lblWLANProfileText.TabIndex = 17;
			this.lblWLANProfileText.Text = "Your default Profile is set to";
			// 
			// lblWLANAvailable
			// 
			this.lblWLANAvailable.AutoSize = true;
			this.lblWLANAvailable.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblWLANAvailable.Location = new System.Drawing.Point(208, 120);
			this.lblWLANAvailable.Name = "lblWLANAvailable";
			this.lblWLANAvailable.Size = new System.Drawing.Size(288, 19);
			this.lblWLANAvailable.TabIndex = 15;
			this.lblWLANAvailable.Text = "WLAN Access Point/s have been detected.";
			// 
			// lblLANProfileName
			// 
			this.lblLANProfileName.AutoSize = true;
			this.lblLANProfileName.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblLANProfileName.ForeColor = System.Drawing.Color.RoyalBlue;
			this.lblLANProfileName.Location = new System.Drawing.Point(408, 200);
			this.lblLANProfileName.Name = "lblLANProfileName";
			this.lblLANProfileName.Size = new System.Drawing.Size(14, 19);
			this.lblLANProfileName.TabIndex = 21;
			this.lblLANProfileName.Text = "p";
			// 
			// lblLANProfileText
			// 
			this.lblLANProfileText.AutoSize = true;
			this.lblLANProfileText.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblLANProfileText.Location = new System.Drawing.Point(208, 200);
			this.lblLANProfileText.Name = "lblLANProfileText";
			this.lblLANProfileText.Size = new System.Drawing.Size(192, 19);
			this.lblLANProfileText.TabIndex = 20;
			this.lblLANProfileText.Text = "Your default Profile is set to";
			// 
			// lblLANAvailable
			// 
			this.lblLANAvailable.AutoSize = true;
			this.lblLANAvailable.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblLANAvailable.Location = new System.Drawing.Point(208, 176);
			this.lblLANAvailable.Name = "lblLANAvailable";
			this.lblLANAvailable.Size = new System.Drawing.Size(345, 19);
			this.lblLANAvailable.TabIndex = 19;
			this.lblLANAvailable.Text = "is available. Please ensure the cable is plugged-in.";
			// 
			// lblDIALUPProfileName
			// 
			this.lblDIALUPProfileName.AutoSize = true;
			this.lblDIALUPProfileName.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblDIALUPProfileName.ForeColor = System.Drawing.Color.RoyalBlue;
			this.lblDIALUPProfileName.Location = new System.Drawing.Point(408, 256);
			this.lblDIALUPProfileName.Name = "lblDIALUPProfileName";
			this.lblDIALUPProfileName.Size = new System.Drawing.Size(14, 19);
			this.lblDIALUPProfileName.TabIndex = 24;
			this.lblDIALUPProfileName.Text = "p";
			// 
			// lblDIALUPProfileText
			// 
			this.lblDIALUPProfileText.AutoSize = true;
			this.lblDIALUPProfileText.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblDIALUPProfileText.Location = new System.Drawing.Point(208, 256);
			this.lblDIALUPProfileText.Name = "lblDIALUPProfileText";
			this.lblDIALUPProfileText.Size = new System.Drawing.Size(192, 19);
			this.lblDIALUPProfileText.TabIndex = 23;
			this.lblDIALUPProfileText.Text = "Your default Profile is set to";
			// 
			// lblDIALUPAvailable
			// 
			this.lblDIALUPAvailable.AutoSize = true;
			this.lblDIALUPAvailable.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblDIALUPAvailable.Location = new System.Drawing.Point(208, 232);
			this.lblDIALUPAvailable.Name = "lblDIALUPAvailable";
			this.lblDIALUPAvailable.Size = new System.Drawing.Size(345, 19);
			this.lblDIALUPAvailable.TabIndex = 22;
			this.lblDIALUPAvailable.Text = "is available. Please ensure the cable is plugged-in.";
			// 
			// lblSMSsuffix
			// 
			this.lblSMSsuffix.AutoSize = true;
			this.lblSMSsuffix.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSMSsuffix.Location = new System.Drawing.Point(368, 312);
			this.lblSMSsuffix.Name = "lblSMSsuffix";
			this.lblSMSsuffix.Size = new System.Drawing.Size(136, 19);
			this.lblSMSsuffix.TabIndex = 27;
			this.lblSMSsuffix.Text = "new SMS Messages";
			// 
			// lblSMSprefix
			// 
			this.lblSMSprefix.AutoSize = true;
			this.lblSMSprefix.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSMSprefix.Location = new System.Drawing.Point(208, 312);
			this.lblSMSprefix.Name = "lblSMSprefix";
			this.lblSMSprefix.Size = new System.Drawing.Size(133, 19);
			this.lblSMSprefix.TabIndex = 28;
			this.lblSMSprefix.Text = "You have received ";
			// 
			// lblLDBtext
			// 
			this.lblLDBtext.AutoSize = true;
			this.lblLDBtext.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblLDBtext.Location = new System.Drawing.Point(144, 21);
			this.lblLDBtext.Name = "lblLDBtext";
			this.lblLDBtext.Size = new System.Drawing.Size(359, 19);
			this.lblLDBtext.TabIndex = 64;
			this.lblLDBtext.Text = "Search Location Database for Remote Access Points.";
			// 
			// lblReportCaption
			// 
			this.lblReportCaption.AutoSize = true;
			this.lblReportCaption.BackColor = System.Drawing.Color.Transparent;
			this.lblReportCaption.Font = new System.Drawing.Font("Verdana", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblReportCaption.ForeColor = System.Drawing.SystemColors.Highlight;
			this.lblReportCaption.Location = new System.Drawing.Point(272, 8);
			this.lblReportCaption.Name = "lblReportCaption";
			this.lblReportCaption.Size = new System.Drawing.Size(215, 33);
			this.lblReportCaption.TabIndex = 50;
			this.lblReportCaption.Text = "lblReportCaption";
			// 
			// lblSMSCount
			// 
			this.lblSMSCount.AutoSize = true;
			this.lblSMSCount.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSMSCount.ForeColor = System.Drawing.Color.RoyalBlue;
			this.lblSMSCount.Location = new System.Drawing.Point(344, 312);
			this.lblSMSCount.Name = "lblSMSCount";
			this.lblSMSCount.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.lblSMSCount.Size = new System.Drawing.Size(14, 19);
			this.lblSMSCount.TabIndex = 45;
			this.lblSMSCount.Text = "0";
			// 
			// pbGPRSvpnLock
			// 
			this.pbGPRSvpnLock.Image = ((System.Drawing.Image)(resources.GetObject("pbGPRSvpnLock.Image")));
			this.pbGPRSvpnLock.Location = new System.Drawing.Point(584, 64);
			this.pbGPRSvpnLock.Name = "pbGPRSvpnLock";
			this.pbGPRSvpnLock.Size = new System.Drawing.Size(40, 40);
			this.pbGPRSvpnLock.TabIndex = 53;
			this.pbGPRSvpnLock.TabStop = false;
			// 
			// pbWLANvpnLock
			// 
			this.pbWLANvpnLock.Image = ((System.Drawing.Image)(resources.GetObject("pbWLANvpnLock.Image")));
			this.pbWLANvpnLock.Location = new System.Drawing.Point(584, 121);
			this.pbWLANvpnLock.Name = "pbWLANvpnLock";
			this.pbWLANvpnLock.Size = new System.Drawing.Size(40, 40);
			this.pbWLANvpnLock.TabIndex = 54;
			this.pbWLANvpnLock.TabStop = false;
			// 
			// pbLANvpnLock
			// 
			this.pbLANvpnLock.Image = ((System.Drawing.Image)(resources.GetObject("pbLANvpnLock.Image")));
			this.pbLANvpnLock.Location = new System.Drawing.Point(584, 178);
			this.pbLANvpnLock.Name = "pbLANvpnLock";
			this.pbLANvpnLock.Size = new System.Drawing.Size(40, 40);
			this.pbLANvpnLock.TabIndex = 55;
			this.pbLANvpnLock.TabStop = false;
			// 
			// pbDIALUPvpnLock
			// 
			this.pbDIALUPvpnLock.Image = ((System.Drawing.Image)(resources.GetObject("pbDIALUPvpnLock.Image")));
			this.pbDIALUPvpnLock.Location = new System.Drawing.Point(584, 235);
			this.pbDIALUPvpnLock.Name = "pbDIALUPvpnLock";
			this.pbDIALUPvpnLock.Size = new System.Drawing.Size(40, 40);
			this.pbDIALUPvpnLock.TabIndex = 56;
			this.pbDIALUPvpnLock.TabStop = false;
			// 
			// imgButtonConnectGprs
			// 
      this.imgButtonConnectGprs.AutoSize = false;
      this.imgButtonConnectGprs.Caption = "";
      this.imgButtonConnectGprs.CaptionAtBottom = false;
      this.imgButtonConnectGprs.ImageOff = ((System.Drawing.Image)(resources.GetObject("imgButtonConnectGprs.ImageOff")));
      this.imgButtonConnectGprs.ImageOn = ((System.Drawing.Image)(resources.GetObject("imgButtonConnectGprs.ImageOn")));
      this.imgButtonConnectGprs.Location = new System.Drawing.Point(632, 64);
      this.imgButtonConnectGprs.Name = "imgButtonConnectGprs";
      this.imgButtonConnectGprs.ShowFocusRect = false;
      this.imgButtonConnectGprs.Size = new System.Drawing.Size(40, 40);
      this.imgButtonConnectGprs.TabIndex = 57;
			// 
			// imgButtonConnectWlan
			// 
      this.imgButtonConnectWlan.AutoSize = false;
      this.imgButtonConnectWlan.Caption = "";
      this.imgButtonConnectWlan.CaptionAtBottom = false;
      this.imgButtonConnectWlan.ImageOff = ((System.Drawing.Image)(resources.GetObject("imgButtonConnectWlan.ImageOff")));
      this.imgButtonConnectWlan.ImageOn = ((System.Drawing.Image)(resources.GetObject("imgButtonConnectWlan.ImageOn")));
      this.imgButtonConnectWlan.Location = new System.Drawing.Point(632, 120);
      this.imgButtonConnectWlan.Name = "imgButtonConnectWlan";
      this.imgButtonConnectWlan.ShowFocusRect = false;
      this.imgButtonConnectWlan.Size = new System.Drawing.Size(40, 40);
      this.imgButtonConnectWlan.TabIndex = 58;
			// 
			// imgButtonConnectLan
			// 
      this.imgButtonConnectLan.AutoSize = false;
      this.imgButtonConnectLan.Caption = "";
      this.imgButtonConnectLan.CaptionAtBottom = false;
      this.imgButtonConnectLan.ImageOff = ((System.Drawing.Image)(resources.GetObject("imgButtonConnectLan.ImageOff")));
      this.imgButtonConnectLan.ImageOn = ((System.Drawing.Image)(resources.GetObject("imgButtonConnectLan.ImageOn")));
      this.imgButtonConnectLan.Location = new System.Drawing.Point(632, 176);
      this.imgButtonConnectLan.Name = "imgButtonConnectLan";
      this.imgButtonConnectLan.ShowFocusRect = false;
      this.imgButtonConnectLan.Size = new System.Drawing.Size(40, 40);
      this.imgButtonConnectLan.TabIndex = 59;
			// 
			// imgButtonConnectDial
			// 
      this.imgButtonConnectDial.AutoSize = false;
      this.imgButtonConnectDial.Caption = "";
      this.imgButtonConnectDial.CaptionAtBottom = false;
      this.imgButtonConnectDial.ImageOff = ((System.Drawing.Image)(resources.GetObject("imgButtonConnectDial.ImageOff")));
      this.imgButtonConnectDial.ImageOn = ((System.Drawing.Image)(resources.GetObject("imgButtonConnectDial.ImageOn")));
      this.imgButtonConnectDial.Location = new System.Drawing.Point(632, 232);
      this.imgButtonConnectDial.Name = "imgButtonConnectDial";
      this.imgButtonConnectDial.ShowFocusRect = false;
      this.imgButtonConnectDial.Size = new System.Drawing.Size(40, 40);
      this.imgButtonConnectDial.TabIndex = 60;
			// 
			// imgButtonConnectWlanMgr
			// 
      this.imgButtonConnectWlanMgr.AutoSize = false;
      this.imgButtonConnectWlanMgr.Caption = "";
      this.imgButtonConnectWlanMgr.CaptionAtBottom = false;
      this.imgButtonConnectWlanMgr.ImageOff = ((System.Drawing.Image)(resources.GetObject("imgButtonConnectWlanMgr.ImageOff")));
      this.imgButtonConnectWlanMgr.ImageOn = ((System.Drawing.Image)(resources.GetObject("imgButtonConnectWlanMgr.ImageOn")));
      this.imgButtonConnectWlanMgr.Location = new System.Drawing.Point(680, 121);
      this.imgButtonConnectWlanMgr.Name = "imgButtonConnectWlanMgr";
      this.imgButtonConnectWlanMgr.ShowFocusRect = false;
      this.imgButtonConnectWlanMgr.Size = new System.Drawing.Size(40, 40);
      this.imgButtonConnectWlanMgr.TabIndex = 61;
			// 
			// imgButtonConnectSms
			// 
      this.imgButtonConnectSms.AutoSize = false;
      this.imgButtonConnectSms.Caption = "";
      this.imgButtonConnectSms.CaptionAtBottom = false;
      this.imgButtonConnectSms.ImageOff = ((System.Drawing.Image)(resources.GetObject("imgButtonConnectSms.ImageOff")));
      this.imgButtonConnectSms.ImageOn = ((System.Drawing.Image)(resources.GetObject("imgButtonConnectSms.ImageOn")));
      this.imgButtonConnectSms.Location = new System.Drawing.Point(632, 304);
      this.imgButtonConnectSms.Name = "imgButtonConnectSms";
      this.imgButtonConnectSms.ShowFocusRect = false;
      this.imgButtonConnectSms.Size = new System.Drawing.Size(40, 40);
      this.imgButtonConnectSms.TabIndex = 63;
			// 
			// pnlLdb
			// 
			this.pnlLdb.Controls.Add(this.indicatorLDB);
			this.pnlLdb.Controls.Add(this.imgButtonConnectLdb);
			this.pnlLdb.Controls.Add(this.lblLDBtext);
			this.pnlLdb.Location = new System.Drawing.Point(56, 352);
			this.pnlLdb.Name = "pnlLdb";
			this.pnlLdb.Size = new System.Drawing.Size(632, 64);
			this.pnlLdb.TabIndex = 64;
			// 
			// indicatorLDB
			// 
			this.indicatorLDB.BackgroundChar = '\0';
			this.indicatorLDB.Caption = "";
			this.indicatorLDB.CaptionImage = ((System.Drawing.Image)(resources.GetObject("indicatorLDB.CaptionImage")));
			this.indicatorLDB.CharColor = System.Drawing.Color.Blue;
			this.indicatorLDB.DotImage = null;
			this.indicatorLDB.DotMargin = 2;
			this.indicatorLDB.Dots = 0;
			this.indicatorLDB.Location = new System.Drawing.Point(16, 8);
			this.indicatorLDB.Name = "indicatorLDB";
			this.indicatorLDB.ScrollInterval = ((long)(200));
			this.indicatorLDB.Size = new System.Drawing.Size(40, 40);
			this.indicatorLDB.TabIndex = 63;
			// 
			// imgButtonConnectLdb
			// 
      this.imgButtonConnectLdb.AutoSize = false;
      this.imgButtonConnectLdb.Caption = "";
      this.imgButtonConnectLdb.CaptionAtBottom = false;
      this.imgButtonConnectLdb.ImageOff = ((System.Drawing.Image)(resources.GetObject("imgButtonConnectLdb.ImageOff")));
      this.imgButtonConnectLdb.ImageOn = ((System.Drawing.Image)(resources.GetObject("imgButtonConnectLdb.ImageOn")));
      this.imgButtonConnectLdb.Location = new System.Drawing.Point(576, 8);
      this.imgButtonConnectLdb.Name = "imgButtonConnectLdb";
      this.imgButtonConnectLdb.ShowFocusRect = false;
      this.imgButtonConnectLdb.Size = new System.Drawing.Size(40, 40);
      this.imgButtonConnectLdb.TabIndex = 65;

      // 
      // FrmConnectivityOptions
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(760, 464);
			this.Controls.Add(this.pnlLdb);
			this.Controls.Add(this.imgButtonConnectSms);
			this.Controls.Add(this.imgButtonConnectWlanMgr);
			this.Controls.Add(this.imgButtonConnectDial);
			this.Controls.Add(this.imgButtonConnectLan);
			this.Controls.Add(this.imgButtonConnectWlan);
			this.Controls.Add(this.imgButtonConnectGprs);
			this.Controls.Add(this.pbDIALUPvpnLock);
			this.Controls.Add(this.pbLANvpnLock);
			this.Controls.Add(this.pbWLANvpnLock);
			this.Controls.Add(this.pbGPRSvpnLock);
			this.Controls.Add(this.lblReportCaption);
			this.Controls.Add(this.lblDIALUPProfileName);
			this.Controls.Add(this.lblLANProfileName);
			this.Controls.Add(this.lblWLANProfileName);
			this.Controls.Add(this.lblGPRSProfileName);
			this.Controls.Add(this.indicatorSMS);
			this.Controls.Add(this.indicatorDialup);
			this.Controls.Add(this.indicatorLAN);
			this.Controls.Add(this.indicatorWLAN);
			this.Controls.Add(this.indicator25Gn3G);
			this.Controls.Add(this.lblDIALUPAvailable);
			this.Controls.Add(this.lblLANAvailable);
			this.Controls.Add(this.lblWLANAvailable);
			this.Controls.Add(this.lblGPRStext);
			this.Controls.Add(this.lblGPRSAvailable1);
			this.Controls.Add(this.lblSMSCount);
			this.Controls.Add(this.lblSMSprefix);
			this.Controls.Add(this.lblSMSsuffix);
			this.Controls.Add(this.lblDIALUPProfileText);
			this.Controls.Add(this.lblLANProfileText);
			this.Controls.Add(this.lblWLANProfileText);
			this.Controls.Add(this.lblGPRSProfileText);
			this.Controls.Add(this.lblGPRSAvailable2);
			this.Controls.Add(this.lblDIALUPProvider);
			this.Controls.Add(this.lblLANProvider);
			this.Controls.Add(this.lblWLANProvider);
			this.Controls.Add(this.lblGPRSProvider);
			this.Name = "FrmConnectivityOptions";
			this.Text = "FrmConnectivityOptions";
			this.pnlLdb.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Checks whether there is any existing plugin that supports the features 
		/// that are dependant on having a "plugin" interfaec
		/// </summary>
		private void initCheckPluginSupport( ) 
		{
			try
			{
				// Show the location database panel only when its plugin is available
				this.pnlLdb.Visible	= this.guiSessionPlugin.isPluginAvailable( 100 ) ;
			}
			catch( Exception exp ) 
			{
				GUIFuncLib.ActiveBugsHandler.Log( exp, "CyreZo" ) ;
			}
		}

		/// <summary>
		/// Assigns the values of the labels from the language resource.
		/// The labels are assigned after changing the text horizontally if any one 
		/// of the previous labels are referenced and assigned with new values
		/// </summary>
		private void initLabels( ) 
		{
			// Report Caption
			this.lblReportCaption.Text			= GUIFuncLib.ActiveLang.getString( Common.Label_ConnectivityOptions ) ;

			// GPRS Provider
			this.lblGPRSProvider.Text			= GUISessionPlugin.CurrentGPRSprovider ;

			this.lblGPRSAvailable1.Text			= "is available for";

			this.lblGPRStext.Left				= this.lblGPRSAvailable1.Left + this.lblGPRSAvailable1.Width ;
			
			this.lblGPRSAvailable2.Left			= this.lblGPRStext.Left + this.lblGPRStext.Width ;
			
			this.lblGPRSAvailable2.Text			= "access.";

			this.lblGPRSProfileText.Text		= "Your default Profile is set to" ;

			this.lblGPRSProfileName.Left		= this.lblGPRSProfileText.Left + this.lblGPRSProfileText.Width ;
			
			// WLAN information
			this.lblWLANProvider.Text			= GUISessionPlugin.CurrentAccessPoints.ToString( ) ;

			this.lblWLANAvailable.Text			= "WLAN Access Point/s have been detected.";

			this.lblWLANProfileText.Text		= "Your default Profile is set to" ;

			this.lblWLANProfileName.Left		= this.lblWLANProfileText.Left + this.lblWLANProfileText.Width ;

			// LAN information
			
			this.lblLANAvailable.Text			= "is available. Please ensure the cable is plugged-in." ;

			this.lblLANProfileText.Text			= "Your default Profile is set to" ;

			this.lblLANProfileName.Left			= this.lblLANProfileText.Left + this.lblLANProfileText.Width ;
			
			// DIALUP information

			this.lblDIALUPAvailable.Text		= "is available. Please ensure the cable is plugged-in." ;

			this.lblDIALUPProfileText.Text		= "Your default Profile is set to" ;

			this.lblDIALUPProfileName.Left		= this.lblDIALUPProfileText.Left + this.lblDIALUPProfileText.Width ;

			// SMS information
			this.lblSMSprefix.Text				= "You have received" ;
			this.lblSMSCount.Left				= this.lblSMSprefix.Left + this.lblSMSprefix.Width ;

			// SMS Count
			this.lblSMSCount.Text				= GUISessionPlugin.CurrentRecdSMS ;
			this.lblSMSsuffix.Left				= this.lblSMSCount.Left + this.lblSMSCount.Width ;
			this.lblSMSsuffix.Text				= "new SMS Messages" ;
			this.lblLDBtext.Text				= "Search Location Database for Remote Access Points." ;
		}

		/// <summary>
		/// Assigns the initial values for the buttons
		/// </summary>
		private void initButtons( ) 
		{
			const bool STATUS_ON = true ;

			try
			{
				// Attach the event handler for mouse click
				this.imgButtonConnectGprs.Click			+= new EventHandler( OnClickConnectGprs ) ;
				this.imgButtonConnectWlan.Click			+= new EventHandler( OnClickConnectWlan ) ;
				this.imgButtonConnectLan.Click			+= new EventHandler( OnClickConnectLan ) ;
				this.imgButtonConnectDial.Click			+= new EventHandler( OnClickConnectDial ) ;
				this.imgButtonConnectLdb.Click			+= new EventHandler( OnClickOpenLdb ) ;
				this.imgButtonConnectSms.Click			+= new EventHandler( OnClickOpenSms ) ;
				this.imgButtonConnectWlanMgr.Click		+= new EventHandler( OnClickOpenWLANMgr ) ;

				// Attach the event hanlders for mouse over/out events in these images
				this.imgButtonConnectGprs.MouseEnter	+= new EventHandler( onMouseOverHandSupportedCtrl ) ;
				this.imgButtonConnectGprs.MouseLeave	+= new EventHandler( onMouseOutHandSupportedCtrl ) ;
				this.imgButtonConnectWlan.MouseEnter	+= new EventHandler( onMouseOverHandSupportedCtrl ) ;
				this.imgButtonConnectWlan.MouseLeave	+= new EventHandler( onMouseOutHandSupportedCtrl ) ;
				this.imgButtonConnectLan.MouseEnter		+= new EventHandler( onMouseOverHandSupportedCtrl ) ;
				this.imgButtonConnectLan.MouseLeave		+= new EventHandler( onMouseOutHandSupportedCtrl ) ;
				this.imgButtonConnectDial.MouseEnter	+= new EventHandler( onMouseOverHandSupportedCtrl ) ;
				this.imgButtonConnectDial.MouseLeave	+= new EventHandler( onMouseOutHandSupportedCtrl ) ;
				this.imgButtonConnectLdb.MouseEnter		+= new EventHandler( onMouseOverHandSupportedCtrl ) ;
				this.imgButtonConnectLdb.MouseLeave		+= new EventHandler( onMouseOutHandSupportedCtrl ) ;
				this.imgButtonConnectWlanMgr.MouseEnter	+= new EventHandler( onMouseOverHandSupportedCtrl ) ;
				this.imgButtonConnectWlanMgr.MouseLeave	+= new EventHandler( onMouseOutHandSupportedCtrl ) ;
				this.imgButtonConnectSms.MouseEnter		+= new EventHandler( onMouseOverHandSupportedCtrl ) ;
				this.imgButtonConnectSms.MouseLeave		+= new EventHandler( onMouseOutHandSupportedCtrl ) ;

				if ( simNetworkType == GUIFuncLib.ActiveLang.getString( Common.UMTS ) )
					pluginTooltip.SetToolTip( this.imgButtonConnectGprs, GUIFuncLib.ActiveLang.getString( Common.ConnectToUMTS ) ) ;
				else
					pluginTooltip.SetToolTip( this.imgButtonConnectGprs, GUIFuncLib.ActiveLang.getString( Common.ConnectToGPRS ) ) ;
				 
				pluginTooltip.SetToolTip( this.imgButtonConnectWlan, GUIFuncLib.ActiveLang.getString( Common.ConnectToWLAN ) ) ;
				pluginTooltip.SetToolTip( this.imgButtonConnectLan, GUIFuncLib.ActiveLang.getString( Common.ConnectToLAN ) ) ;
				pluginTooltip.SetToolTip( this.imgButtonConnectDial, GUIFuncLib.ActiveLang.getString( Common.ConnectToDIALUP ) ) ;
				pluginTooltip.SetToolTip( this.imgButtonConnectLdb, GUIFuncLib.ActiveLang.getString( Common.LocationSearch ) ) ;
				pluginTooltip.SetToolTip( this.imgButtonConnectSms, GUIFuncLib.ActiveLang.getString( Common.OpenMessages ) ) ;
				pluginTooltip.SetToolTip( this.imgButtonConnectWlanMgr, GUIFuncLib.ActiveLang.getString( Common.WLANMgr ) ) ;
				pluginTooltip.SetToolTip( this.pbGPRSvpnLock, "VPN Configured" ) ;
				pluginTooltip.SetToolTip( this.pbWLANvpnLock, "VPN Configured" ) ;
				pluginTooltip.SetToolTip( this.pbLANvpnLock, "VPN Configured" ) ;
				pluginTooltip.SetToolTip( this.pbDIALUPvpnLock, "VPN Configured" ) ;

				DevicePlugin WLAN = (DevicePlugin) GUIFuncLib.GetActivePlugin( NetworkType.KeyWLAN ) ;

				if ( WLAN != null )
					this.imgButtonConnectWlanMgr.Enabled= ( WLAN != null && ( ( IRadio )WLAN ).Enabled == STATUS_ON ) ;
				else
					this.imgButtonConnectWlanMgr.Enabled = false ; 

				Application.DoEvents( ) ;

				// Disable the connection button when already connection exists
				this.imgButtonConnectGprs.Enabled		= !GUISessionPlugin.boolChangeConnectionState ;
				this.imgButtonConnectWlan.Enabled		= !GUISessionPlugin.boolChangeConnectionState ;
				this.imgButtonConnectLan.Enabled		= !GUISessionPlugin.boolChangeConnectionState ;
				this.imgButtonConnectDial.Enabled		= !GUISessionPlugin.boolChangeConnectionState ;
			}
			catch( Exception exp ) 
			{
				GUIFuncLib.ActiveBugsHandler.Log( exp, "CyreZo" ) ;
			}
		}

		/// <summary>
		/// Assigns the font and the foreground and background colors for the indicators
		/// </summary>
		private void initIndicators( ) 
		{
			try
			{
				Indicator[ ] indicators		= new Indicator[ ] { indicator25Gn3G, indicatorWLAN, indicatorLAN,
																		  indicatorDialup, indicatorSMS } ;

				foreach( Indicator indicator in indicators ) 
				{
					indicator.Font			= GUIFuncLib.ActiveSkin.FONTS_DATA ;
					indicator.BackColor		= System.Drawing.Color.Transparent ; 

					// The messages indicator keeps its own foreground color
					if ( indicator != indicatorSMS )
						indicator.ForeColor	= System.Drawing.Color.Black ;
				}
			}
			catch( Exception exp ) 
			{
				GUIFuncLib.ActiveBugsHandler.Log( exp, "CyreZo" ) ;
			}
		}

		/// <summary>
		/// Event handler for the ChangeConnectionState event from session plugin
		/// Disables/Enables the connection button based on the status that indicates
		/// Whether a connection is setup or not
		/// </summary>
		/// <param name="stateOfConnection">State of the connection</param>
		private void OnChangeConnectionState( bool stateOfConnection ) 
		{
			try
			{
				this.currentConnectionState			= stateOfConnection ;

				// Disable the connection button when already connection exists
				this.imgButtonConnectGprs.Enabled	= !stateOfConnection ;
				this.imgButtonConnectWlan.Enabled	= !stateOfConnection ;
				this.imgButtonConnectLan.Enabled	= !stateOfConnection ;
				this.imgButtonConnectDial.Enabled	= !stateOfConnection ;
			}
			catch( Exception exp ) 
			{
				GUIFuncLib.ActiveBugsHandler.Log( exp, "CyreZo" ) ;
			}
		}

		/// <summary>
		/// Changes the cusrsor shape when control moves on to the control that
		/// does something that the user expects. If user set the mouse
		/// over a view then the cursor will change to hand cursor indicating
		/// that view can be clicked
		/// </summary>
		/// <param name="sender">Source that has rasied this event</param>
		/// <param name="e">Additional information about the event</param>
		private void onMouseOverHandSupportedCtrl( object sender, EventArgs e ) 
		{
			try
			{
				this.Cursor	= Cursors.Hand ;
			}
			catch( Exception exp ) 
			{
				GUIFuncLib.ActiveBugsHandler.Log( exp, "CyreZo" ) ;
			}
		}

		/// <summary>
		/// Changes the cursor to normal cursor when control moves out of the
		/// control
		/// </summary>
		/// <param name="sender">Source that has raised this event</param>
		/// <param name="e">Additional information about the event</param>
		private void onMouseOutHandSupportedCtrl( object sender, EventArgs e ) 
		{
			try
			{
				this.Cursor	= Cursors.Default ;
			}
			catch( Exception exp ) 
			{
				GUIFuncLib.ActiveBugsHandler.Log( exp, "CyreZo" ) ;
			}
		}

		/// <summary>
		/// Called when user performs mouse click on the WLAN indicator. 
		/// Informs the GUI Session Plugin about the event
		/// </summary>
		/// <param name="sender">Source that has raised this event</param>
		/// <param name="e">Additional information about this event</param>
		private void OnClickConnectWlan( object sender, EventArgs e ) 
		{
			Profile profile	= null ;

			bool availableOnly			= true ;
			bool isSetAsDefault			= false ;
			int	      OrderNo = 0 ;
			try
			{
				// No default profile is detected
				if ( this.lblWLANProfileName.Text.Trim( ) == UNDETECTED_PROFILE )
				{
					// Construct the WLAN Profile
					profile = new WLANProfile();

					// WLAN credentials don't exist, hence prompt the user name and password
					if ( guiSessionPlugin.OnConfigConnectDialog( NetworkType.KeyWLAN, ref profile, ref availableOnly, ref isSetAsDefault , false) )
					{
						if ( !availableOnly ) 
						{
							OrderNo		= getMaxProfileOrderNo( );

							( ( WLANProfile )profile ).ProfileOrderNo	= ++OrderNo ;

							// CREATE profile
							GUIFuncLib.DataHandler.ProfilesMgr.SaveProfile(
								Path.Combine( Path.Combine( GUIFuncLib.DataHandler.ProfilesMgr.ProfilesRootPath, "UserDefined" ), "WLAN" ),
								profile, true ) ;

							if ( isSetAsDefault ) 
								GUIFuncLib.DataHandler.ProfilesMgr.setStdProfile(
									"WLAN", 
                  Path.Combine( Path.Combine( Path.Combine( GUIFuncLib.DataHandler.ProfilesMgr.ProfilesRootPath,"UserDefined"), "WLAN" ), 
                  profile.Name + ".xml" ) ) ;
							else
								GUIFuncLib.DataHandler.ProfilesMgr.unsetStdProfile(
									"WLAN", 
									Path.Combine( Path.Combine( Path.Combine( GUIFuncLib.DataHandler.ProfilesMgr.ProfilesRootPath,"UserDefined"), "WLAN" ), 
									profile.Name + ".xml" )  ) ;

							string oldProfilePath = Path.Combine( Path.Combine( Path.Combine( GUIFuncLib.DataHandler.ProfilesMgr.ProfilesRootPath,"UserDefined"), "WLAN" ), profile.Name + ".xml" ); 

							guiSessionPlugin.OnProfileInfoUpdated( UserAction.Create, oldProfilePath, oldProfilePath, profile ) ;
						}

						// Connect to the selected profile
						guiSessionPlugin.OnConnectViaPlugin( NetworkType.KeyWLAN, profile ) ;
					}
				}
					// Retrieve the default profile from tag of the controls that store the current default profile name
				else if ( this.lblWLANProfileName.Text.Trim( ) != "" && this.lblWLANProfileName.Tag != null )
				{ 
					// Fetch the profile from the tag
					profile = ( WLANProfile ) this.lblWLANProfileName.Tag ;

					// Connect to the selected profile
					guiSessionPlugin.OnConnectViaPlugin( NetworkType.KeyWLAN, profile ) ;
				}
			}
			catch( Exception exp ) 
			{
				GUIFuncLib.ActiveBugsHandler.Log( exp, "CyreZo" ) ;
			}
		}

		/// <summary>
		/// Called when use clicks the open LDB button
		/// </summary>
		/// <param name="sender">Source that has Raised this event</param>
		/// <param name="e">Additional information about this event</param>
		private void OnClickOpenLdb( object sender, EventArgs e ) 
		{
			try
			{
				// Request Location Databse to open the window
				guiSessionPlugin.OnOpenLDBViaPlugin( ) ;
			}
			catch( Exception exp ) 
			{
				GUIFuncLib.ActiveBugsHandler.Log( exp, "CyreZo" ) ;
			}
		}

		/// <summary>
		/// Called when user clicks on the SMS button
		/// </summary>
		/// <param name="sender">Source that has raised this event</param>
		/// <param name="e">Additional information about this event</param>
		private void OnClickOpenSms( object sender, EventArgs e ) 
		{
			try
			{
				// Request GUI session plugin to launch SMS Messages
				guiSessionPlugin.OnOpenSMSViaPlugin( ) ;
			}
			catch( Exception exp ) 
			{
				GUIFuncLib.ActiveBugsHandler.Log( exp, "CyreZo" ) ;
			}
		}

		/// <summary>
		/// Called when user clicks on the WLAN Manger button
		/// </summary>
		/// <param name="sender">Source that has raised this event</param>
		/// <param name="e">Additional information about this event</param>
		private void OnClickOpenWLANMgr( object sender, EventArgs e ) 
		{
			try
			{
				// Request the GUI session manager plugin to launch the navigation
				// for WLAN
				guiSessionPlugin.OnOpenWLANMgrViaPlugin( ) ;
			}
			catch( Exception exp ) 
			{
				GUIFuncLib.ActiveBugsHandler.Log( exp, "CyreZo" ) ;
			}
		}

		/// <summary>
		/// Raised when network is switched
		/// </summary>
		/// <param name="networkType">Type of network that is switched</param>
		/// <param name="code">Status of the code</param>
		/// <param name="message">Description of the new network</param>
		private void OnNetworkSwitched( NetworkType networkType, int code, string message )
		{
			try
			{
				// If REAL UMTS is detected
				if ( networkType == NetworkType.KeyUMTS )
					// Change label to UMTS
					simNetworkType	= GUIFuncLib.ActiveLang.getString( Common.UMTS ) ;
				// If REAL GPRS is detected
				else if ( networkType == NetworkType.KeyGPRS )
					// Change label to GPRS
					simNetworkType	= GUIFuncLib.ActiveLang.getString( Common.GPRS )  ;

				// Set the tooltip for the connect button
				if ( simNetworkType == GUIFuncLib.ActiveLang.getString( Common.UMTS ) )
					pluginTooltip.SetToolTip( this.imgButtonConnectGprs, GUIFuncLib.ActiveLang.getString( Common.ConnectToUMTS ) ) ;
				else
					pluginTooltip.SetToolTip( this.imgButtonConnectGprs, GUIFuncLib.ActiveLang.getString( Common.ConnectToGPRS ) ) ;
			}
			catch( Exception exp ) 
			{
				GUIFuncLib.ActiveBugsHandler.Log( exp, "CyreZo" ) ;
			}
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Called when there are new messages in the inbox.
		/// </summary>
		public void RefreshSMS( ) 
		{
			try
			{
				this.lblSMSCount.Text = GUISessionPlugin.CurrentRecdSMS ;
			}
			catch( Exception exp ) 
			{
				GUIFuncLib.ActiveBugsHandler.Log( exp, "CyreZo" ) ;
			}
		}

		/// <summary>
		/// Called when the GPRS provider name has
		/// been changed and so update the same in the GPRS provider field
		/// </summary>
		public void RefreshSP( )
		{
			try
			{
				this.lblGPRSProvider.Text = GUISessionPlugin.CurrentGPRSprovider ;
			}
			catch( Exception exp ) 
			{
				GUIFuncLib.ActiveBugsHandler.Log( exp, "CyreZo" ) ;
			}
		}

		/// <summary>
		/// Called when WLAN total number of Access points has
		/// been changed and so update the same in the WLAN provider field
		/// </summary>
		public void RefreshAP()
		{
			try
			{
				this.lblWLANProvider.Text = GUISessionPlugin.CurrentAccessPoints.ToString( ) ;
			}
			catch( Exception exp ) 
			{
				GUIFuncLib.ActiveBugsHandler.Log( exp, "CyreZo" ) ;
			}
		}

		#endregion

		#region Private Helper Methods

		/// <summary>
		/// Finds out the maximum profile order number from the available profiles
		/// </summary>
		/// <returns>Maximum profile order number</returns>
		private int getMaxProfileOrderNo( ) 
		{
			int maxOrderNo	=	0;

			try
			{
				ProfilesManager profileManager	= GUIFuncLib.DataHandler.ProfilesMgr ;

				// The path at which the profiles are available
				string profilePath				= Path.Combine( 
					Path.Combine ( profileManager.ProfilesRootPath, "UserDefined" ), "WLAN" ) ;

				// Retrieve the files available at the profile path
				string[ ] profileFiles			= Directory.GetFiles( profilePath, "*.xml" ) ;

				// Discover the maximum profile order number from the available list of profiles
				for ( int index=0; index < profileFiles.Length ; index++ )
				{
					try
					{
						// Deserialize the profile
						Profile tempProfile	= profileManager.LoadProfile( Path.Combine( profilePath, profileFiles [ index ] ), 
							typeof( WLANProfile ) ) ;
					
						// Set the max profile order no based
						if ( ( ( WLANProfile ) tempProfile ).ProfileOrderNo > maxOrderNo )
							maxOrderNo	= ( ( WLANProfile ) tempProfile ).ProfileOrderNo ;
					}
					catch( Exception exp ) 
					{
						GUIFuncLib.ActiveBugsHandler.Log( exp, "CyreZo" ) ;
					}
				}
			}
			catch( Exception exp ) 
			{
				GUIFuncLib.ActiveBugsHandler.Log( exp, "CyreZo" ) ;
			}

			return maxOrderNo ;
		}

		#endregion

		#region Private Variables

		/// <summary>
		/// Three-dot lite indicator for WLAN
		/// </summary>
		private Indicator indicatorWLAN ;

		/// <summary>
		/// Three-dot lite indicator for 2.5G (3G)
		/// </summary>
		private Indicator indicator25Gn3G ;

		/// <summary>
		/// three-dot lite indicator for LAN
		/// </summary>
		private Indicator indicatorLAN ;

		/// <summary>
		/// Three-dot lite indicator for dialup
		/// </summary>
		private Indicator indicatorDialup ;

		/// <summary>
		/// Three-dot lite indicator for messages
		/// </summary>
		private Indicator indicatorSMS ;

		/// <summary>
		/// Three-dot lite indicator for Location Data Base
		/// </summary>
		private Indicator indicatorLDB ;

		/// <summary>
		/// label for showing the Session provider for 2.5G and 3G
		/// </summary>
		private System.Windows.Forms.Label lblGPRSProvider;
	
		/// <summary>
		/// Label field for displaying the service provider for WLAN
		/// </summary>
		private System.Windows.Forms.Label lblWLANProvider;

		/// <summary>
		/// Label field for displaying the service provider for LAN
		/// </summary>
		private System.Windows.Forms.Label lblLANProvider;
		
		/// <summary>
		/// Label field for displaying the service provider for DIALUP
		/// </summary>
		private System.Windows.Forms.Label lblDIALUPProvider;
		
		/// <summary>
		/// Label field is available 
		/// </summary>
		private System.Windows.Forms.Label lblGPRSAvailable1;
		
		/// <summary>
		/// Label field is GPRS text for 2.5G and GPRs and UMTS for 3G
		/// </summary>
		private System.Windows.Forms.Label lblGPRStext;
		
		/// <summary>
		/// Label field is available for 2 lable field because in French we need to add
		/// one French language word in between two labels
		/// </summary>
		private System.Windows.Forms.Label lblGPRSAvailable2;
		
		/// <summary>
		/// Label field displays default profile for 2.5g and 3G
		/// </summary>
		private System.Windows.Forms.Label lblGPRSProfileText;
		
		/// <summary>
		/// Label field displays profile name if there is any default profile
		/// </summary>
		private System.Windows.Forms.Label lblGPRSProfileName;
		
		/// <summary>
		/// Label field for displaying the WLAN default profile name
		/// </summary>
		private System.Windows.Forms.Label lblWLANProfileName;
		
		/// <summary>
		/// Label field for displaying the default profile text for WLAN
		/// </summary>
		private System.Windows.Forms.Label lblWLANProfileText;
		
		/// <summary>
		/// Label field for displaying the availability of WLAN
		/// </summary>
		private System.Windows.Forms.Label lblWLANAvailable;
		
		/// <summary>
		/// Label field for displaying the default profile name for LAN
		/// </summary>
		private System.Windows.Forms.Label lblLANProfileName;
		
		/// <summary>
		/// Label field for displaying the default profile text for LAN
		/// </summary>
		private System.Windows.Forms.Label lblLANProfileText;
		
		/// <summary>
		/// Label field for displaying the avaliability of LAN
		/// </summary>
		private System.Windows.Forms.Label lblLANAvailable;
		
		/// <summary>
		/// Label field for displaying the default profile name for DIALUP
		/// </summary>
		private System.Windows.Forms.Label lblDIALUPProfileName;
		
		/// <summary>
		/// Label field for displaying the default profile text for DIALUP
		/// </summary>
		private System.Windows.Forms.Label lblDIALUPProfileText;
		
		/// <summary>
		/// Label field that displays the availability of dialup
		/// </summary>
		private System.Windows.Forms.Label lblDIALUPAvailable;
		
		/// <summary>
		/// Label field that displays the text after the received SMS count
		/// </summary>
		private System.Windows.Forms.Label lblSMSsuffix;
		
		/// <summary>
		/// Label field that displays the text before the received SMS count
		/// </summary>
		private System.Windows.Forms.Label lblSMSprefix;
		
		/// <summary>
		/// Label field that displays report caption
		/// </summary>
		private System.Windows.Forms.Label lblReportCaption;
		
		/// <summary>
		/// Label field for display total unread messages.
		/// </summary>
		private System.Windows.Forms.Label lblSMSCount;
		
		/// <summary>
		/// Label text for LDB plugin
		/// </summary>
		private System.Windows.Forms.Label lblLDBtext;
		
		/// <summary>
		/// pictue box for display vpn lock for GPRS
		/// </summary>
		private System.Windows.Forms.PictureBox pbGPRSvpnLock;
		
		/// <summary>
		/// pictue box for display vpn lock for WLAN
		/// </summary>
		private System.Windows.Forms.PictureBox pbWLANvpnLock;
		
		/// <summary>
		/// pictue box for display vpn lock for LAN
		/// </summary>
		private System.Windows.Forms.PictureBox pbLANvpnLock;
		
		/// <summary>
		/// pictue box for display vpn lock for DIALUP
		/// </summary>
		private System.Windows.Forms.PictureBox pbDIALUPvpnLock;
		
		/// <summary>
		/// Button field for connecting to GPRs
		/// </summary>
    private ImgButton imgButtonConnectGprs;
		
		/// <summary>
		/// Button field for connecting to WLAN
		/// </summary>
		private ImgButton imgButtonConnectWlan;
		
		/// <summary>
		/// Button field for connecting to LAN
		/// </summary>
		private ImgButton imgButtonConnectLan;
		
		/// <summary>
		/// Button field for connecting to DIALUP
		/// </summary>
		private ImgButton imgButtonConnectDial;
		
		/// <summary>
		/// Button field for connecting to WLAN manager
		/// </summary>
		private ImgButton imgButtonConnectWlanMgr;
	
		/// <summary>
		/// Mandatory designer variable
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// Button field for connecting to LDB
		/// </summary>
		private ImgButton imgButtonConnectLdb;

		/// <summary>
		/// Plugin of the switchable mobile network
		/// </summary>
		private DevicePlugin devPlugin ;
		
		/// <summary>
		/// Default Profile for 2.5 G n 3G
		/// </summary>
		private string defaultProfile25Gn3G = String.Empty ;

		/// <summary>
		/// Default for WLAN
		/// </summary>
		private string defaultProfileWLAN = String.Empty ;

		/// <summary>
		/// Default for LAN
		/// </summary>
		private string defaultProfileLAN = String.Empty ;

		/// <summary>
		/// Default for DIALUP
		/// </summary>
		private string defaultProfileDIALUP = String.Empty ;

		/// <summary>
		/// Instance of the session plugin
		/// </summary>
		private GUISessionPlugin guiSessionPlugin = null ;

		/// <summary>
		/// Button field for connecting to SMS
		/// </summary>
		private ImgButton imgButtonConnectSms ;

		/// <summary>
		/// Panel for displaying the LDB controls
		/// </summary>
		private System.Windows.Forms.Panel pnlLdb ;
		#endregion
	}
}
