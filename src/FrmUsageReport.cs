/*
 * Shows a usage report window. Radio buttons and two date pickers choose a date range, SelectRange
 * turns that choice into start and end dates, and UpdateUsageReport loads usage rows through
 * GUISessionDataHelper into a bar chart, a service-provider grid and SMS counters. The loaded
 * views stay in fields, so the CSV export reuses the current view from whichever range was loaded
 * last. The form subscribes to the session plugin's connection-state event in its constructor and
 * unsubscribes in Dispose. Grid rows are coloured to match the chart bars, which works because the
 * chart is filled before the grid is bound.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace CyreZo
{
	public class FrmUsageReport : MDIClientForm
	{
		/// <summary>
		/// Service-provider rows for the last loaded range. It stays null until the first
		/// UpdateUsageReport, so the constructor's early initServiceProviderGrid call binds
		/// nothing.
		/// </summary>
		private System.Data.DataView  objDVsp = null;
		/// <summary>
		/// Merged usage rows for the range last passed to UpdateUsageReport. InitializeUsageBar
		/// draws them, and the CSV export writes them under its Current Month heading, whatever
		/// range that was.
		/// </summary>
		private System.Data.DataView currentDataView=null;
		private System.Data.DataView currentDataPacketView=null;
		private System.Data.DataView currentDataCellularView=null;
		/// <summary>
		/// Filled only by ExportUsageDataToCsvFile, just before writing. If that fetch throws, the
		/// field keeps its earlier value, and a null here makes getDataString throw.
		/// </summary>
		private System.Data.DataView previousDataView=null;
		private System.Data.DataView previousDataPacketView=null;
		private System.Data.DataView previousDataCellularView=null;
		/// <summary>
		/// Year-to-date rows from the first day of the current year up to the moment of export;
		/// also filled only by the export.
		/// </summary>
		private System.Data.DataView yeartoDataView=null;
		private System.Data.DataView yeartoDataPacketView=null;
		private System.Data.DataView yeartoDataCellularView=null;
		
		/// <summary>
		/// SMS counts set by GetCurrentMonthSMSReport through ref. RefreshSMSReport redisplays them
		/// without refetching when the year-to-date button is the disabled one.
		/// </summary>
		private int smsRecd=0;
		private int smsSent=0;
		private decimal totDuration=0;
		/// <summary>
		/// Singleton plugin instance kept so Dispose can unsubscribe from the same object and
		/// InitializeUsageBar can call getDataVolumeInUnit on it.
		/// </summary>
		private GUISessionPlugin guiSessionPlugin =null;

		#region DATA_MEMBERS

        private System.Windows.Forms.Label lblReportCaption;
        public ImgButton imgButtonClose;
        public ImgButton imgButtonSessionReport;
        private Label lblSmsSentValue;
        private Label lblSmsReceived;
        private Label lblSmsReceivedValue;
        private Label lblSmsSent;
        private FlexBar flexBarPacket;
        private Label lblSMSreportheading;
        /// <summary>
        /// Plain DataGrid styled by setNetworkProvidersGridStyle. The designer sets it invisible
        /// and places zmdgDetails over nearly the same area.
        /// </summary>
        private DataGrid dgDetails;
        private ImgButton imgButtonPreviousmonth;
        private ImgButton imgButtonCurrentmonth;
        private ImgButton imgButtonExporttocsv;
        private ImgButton imgButtonYeartodate;
        private flexInfoArcPanel flexPanelSMS;

       private NotifyIcon notifyIcon1;
       private FlexBar flexBarUsage;
       private flexInfoArcPanel flexPanelPeriod;
       private RadioButton rbToday;
       private RadioButton rbCurrentWeek;
       private RadioButton rbCurrentMonth;
       private RadioButton rbPreviousMonth;
       private RadioButton rbPeriod;
       private Label lblSelectDataRange;
       private Label lblTo;
       private DateTimePicker dateTimePickerFrom;
       private DateTimePicker dateTimePickerTo;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Visible provider grid: initServiceProviderGrid binds objDVsp to it, and
		/// zmdgDetails_InitializeRow colours its rows.
		/// </summary>
		private ZMAdvanceDataGrid zmdgDetails;
		private Infragistics.Win.UltraWinDataSource.UltraDataSource ultraDataSource1;
		private flexInfoArcPanel mainPanel;
		private PictureBox pctBoxSMS;

       #endregion

        #region INIT_CODE
        //-----------------------------------------------
        // INIT_CODE
        //-----------------------------------------------

		public FrmUsageReport()
		{
			InitializeComponent();
            // The plugin singleton must be fetched before subscribing. The button starts from the
            // static connection flag, and OnChangeConnectionState keeps it in step afterwards.
            guiSessionPlugin = GUISessionPlugin.Instance();
            imgButtonSessionReport.Enabled = GUISessionPlugin.boolChangeConnectionState;
            guiSessionPlugin.ChangeConnectionState += new GUISessionPlugin.SessionReportDelegate(this.OnChangeConnectionState);

            GUIFuncLib.initImgButton2(imgButtonCurrentmonth);
            GUIFuncLib.initImgButton2(imgButtonPreviousmonth);
            GUIFuncLib.initImgButton2(imgButtonYeartodate);
            GUIFuncLib.initImgButton2(imgButtonExporttocsv);
            GUIFuncLib.initImgButton2(imgButtonSessionReport);
            GUIFuncLib.initImgButton2(imgButtonClose);

            lblReportCaption.Text = "Usage Report";
            lblReportCaption.Font = GUIFuncLib.ActiveSkin.FONTS_CAPTION_BOLD;

            // objDVsp is still null here, so this call does nothing; the grid is first bound by
            // the report load at the end of the constructor.
            initServiceProviderGrid();

			
			smsRecd = smsSent = 0;
			GUISessionPlugin.sessionPluginController.StatusMesaages = GUIFuncLib.ActiveLang.getString(Common.UsageReportAppearing);

            lblSelectDataRange.Font = lblSMSreportheading.Font = GUIFuncLib.ActiveSkin.FONTS_DATA_BOLD;
            lblSmsSent.Font = lblSmsSentValue.Font = lblSmsReceived.Font = lblSmsReceivedValue.Font = lblTo.Font =GUIFuncLib.ActiveSkin.FONTS_DATA;
            dateTimePickerFrom.Font = dateTimePickerTo.Font = flexBarPacket.Font=flexBarUsage.Font=GUIFuncLib.ActiveSkin.FONTS_DATA;
            rbToday.Font=rbCurrentWeek.Font=rbCurrentMonth.Font=rbPreviousMonth.Font=rbPeriod.Font=GUIFuncLib.ActiveSkin.FONTS_DATA;

            this.MdiClientFormShape = MDIClientFormShape.Default;
            this.MdiCaptionProperty = MDIClientCaptionProperty.StaticDefault;
            this.BackColor = GUIFuncLib.ActiveSkin.COLORS_FILL_NEW_PANEL_BACKGROUND;
            this.ClientRegionColor = Color.White;
            this.CaptionBackgroundColor = GUIFuncLib.ActiveSkin.COLORS_FILL_PANEL_HEADER_BACKGROUND;
            this.CaptionText = GUIFuncLib.ActiveLang.getString(Common.FormTitle_UsageReport);
            this.CaptionTextColor = System.Drawing.SystemColors.Highlight;
            this.zmdgDetails.DisplayLayout.Override.WrapHeaderText = Infragistics.Win.DefaultableBoolean.True;
            this.zmdgDetails.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ClientCaptionFont = GUIFuncLib.ActiveSkin.FONTS_CAPTION_BOLD;

            lblReportCaption.BackColor = lblSmsReceived.BackColor = lblSmsReceivedValue.BackColor= lblSmsSent.BackColor = lblSmsSentValue.BackColor = flexBarPacket.BackColor = flexBarUsage.BackColor = lblSMSreportheading.BackColor = Color.White;

            mainPanel.BackColor = Color.White;
            mainPanel.BorderStyle = BorderStyle.FixedSingle;
            mainPanel.Curvature = 10;
            mainPanel.BorderColor = GUIFuncLib.ActiveSkin.COLORS_FILL_NEW_PANEL_BACKGROUND;
            flexPanelSMS.BackColor = lblSMSreportheading.BackColor= lblSmsSent.BackColor = lblSmsSentValue.BackColor = lblSmsReceived.BackColor= lblSmsReceivedValue.BackColor  = GUIFuncLib.ActiveSkin.COLORS_FILL_PANEL_HEADER_BACKGROUND;
            flexPanelSMS.BorderStyle = BorderStyle.FixedSingle;
            flexPanelSMS.Curvature = 10;
            flexPanelSMS.BorderColor = GUIFuncLib.ActiveSkin.COLORS_FILL_NEW_PANEL_BACKGROUND;

            flexPanelPeriod.BackColor = rbCurrentMonth.BackColor = rbCurrentWeek.BackColor= rbPeriod.BackColor = rbPreviousMonth.BackColor= rbToday.BackColor=  lblTo.BackColor = lblSelectDataRange.BackColor = GUIFuncLib.ActiveSkin.COLORS_FILL_PANEL_HEADER_BACKGROUND;
            flexPanelPeriod.BorderStyle = BorderStyle.FixedSingle;
            flexPanelPeriod.Curvature = 10;
            flexPanelPeriod.BorderColor = GUIFuncLib.ActiveSkin.COLORS_FILL_NEW_PANEL_BACKGROUND;


            this.imgButtonClose.Caption = GUIFuncLib.ActiveLang.getString(Common.Close);
            this.imgButtonExporttocsv.Caption = "Export to csv";
            this.imgButtonSessionReport.Caption = "Connection Info";
            this.pctBoxSMS.Image = GUIFuncLib.ActiveSkin.IMAGES_SMS1;
            // Setting Value can raise dateTimePickerFrom_ValueChanged, which itself calls
            // SelectRange. The end picker's MinDate is then pinned to today's date so the end
            // can't be set before the start.
            dateTimePickerFrom.Value = System.DateTime.Now;
            dateTimePickerTo.MinDate = dateTimePickerFrom.Value.Date;
            // Checking Today and then calling its handler directly keeps SelectRange from enabling
            // the pickers and loads today's data, so the form opens populated. Setting Checked
            // does not raise the Click event by itself.
            rbToday.Checked = true;
            this.rbToday_Click(null, null);
    }
        #endregion

        #region  UPDATE_CODE
        //-----------------------------------------------
        // UPDATE _CODE
        //-----------------------------------------------
        private void UpdateUsageReport(DateTime dt1, DateTime dt2)
		{
            // Records whether the helper was already open, so the finally block closes only a
            // connection this method opened and leaves a caller's open connection alone.
            bool logOnOff = false;
            try
            {
                logOnOff = GUISessionDataHelper.IsOpen;
                if (!logOnOff)
                    GUISessionDataHelper.Open("Microsoft.Jet.OLEDB.4.0", "Admin", "", "", "ReadWrite");

                // Four GetData calls with different filter strings over the same dt1 to dt2 range
                // are merged into one view, and RemoveNullData then prunes it. Both the chart and
                // the CSV export read this combined view.
                currentDataView = GUISessionDataHelper.GetData(dt1, dt2, "8,16,32,64,4096");

                GUISessionDataHelper.MergeDataViews(ref currentDataView, GUISessionDataHelper.GetData(dt1, dt2, "1,1024"));
                GUISessionDataHelper.MergeDataViews(ref currentDataView, GUISessionDataHelper.GetData(dt1, dt2, "2"));
                GUISessionDataHelper.MergeDataViews(ref currentDataView, GUISessionDataHelper.GetData(dt1, dt2, "4"));
                GUISessionDataHelper.RemoveNullData(ref currentDataView);
                // The chart, the provider grid and the SMS counters each have their own try, so a
                // failure in one still lets the others update. The chart must be filled before the
                // grid is bound, because zmdgDetails_InitializeRow reads the bars.
                try
                {
                    InitializeUsageBar(currentDataView);
                }
                catch (Exception e)
                {
                    GUIFuncLib.ActiveBugsHandler.Log(e, "CyreZo");
                }
                // Rebinds the provider grid with service-provider rows for the same date range.
                objDVsp = GUISessionDataHelper.GetServiceProviderData(dt1, dt2, null);
                initServiceProviderGrid();

                try
                {
                    // GetCurrentMonthSMSReport takes no range, so the SMS counters show the
                    // current month whatever dt1 and dt2 are. The fields are zeroed before being
                    // passed by ref.
                    this.smsRecd = this.smsSent = 0;
                    GUISessionDataHelper.GetCurrentMonthSMSReport(ref this.smsRecd, ref this.smsSent);
                    lblSmsReceivedValue.Text = this.smsRecd.ToString();
                    lblSmsSentValue.Text = this.smsSent.ToString();
                }
                catch (Exception e)
                {
                    GUIFuncLib.ActiveBugsHandler.Log(e, "CyreZo");
                }

            }
            catch (Exception e)
            {

                GUIFuncLib.ActiveBugsHandler.Log(e, "CyreZo");
            }
            finally
            {
                if (!logOnOff)
                    GUISessionDataHelper.Close();
            }
            // These run after the finally even when loading failed. RefreshSMSReport treats a
            // disabled current-month button as the signal to refetch SMS counts.
            imgButtonCurrentmonth.Enabled = false;
            imgButtonPreviousmonth.Enabled = true;
            imgButtonYeartodate.Enabled = true;
		}
		private void initServiceProviderGrid()
		{
			try
			{

				// Null before the first load; once set, the view is bound, and the column styles
				// are applied after DataBind.
				if (objDVsp != null)
				{
					this.zmdgDetails.DataSource = objDVsp;
					this.zmdgDetails.DataBind();
					setNetworkProvidersGridStyle();						
				}
			}
			catch (Exception e)
			{
				GUIFuncLib.ActiveBugsHandler.Log(e, "CyreZo");
			}
		}

	
		private void setNetworkProvidersGridStyle()
		{
			try
			{
				// Clearing first keeps repeated loads from adding a second style with the same
				// MappingName, which the collection rejects.
				if (dgDetails.TableStyles.Count > 0)
					dgDetails.TableStyles.Clear();

				DataGridTableStyle objTableStyle = new DataGridTableStyle();
				// The style only takes effect when this matches the bound DataTable's TableName,
				// and each column's MappingName must match a DataColumn name.
				objTableStyle.MappingName = "NetworkProviderDetails";		// DataTable name
				objTableStyle.GridLineStyle = DataGridLineStyle.None;
				objTableStyle.ColumnHeadersVisible = true;
				objTableStyle.RowHeadersVisible = false;
				objTableStyle.AllowSorting = false;
				objTableStyle.HeaderFont= GUIFuncLib.ActiveSkin.FONTS_DATA;
                this.dgDetails.Font = GUIFuncLib.ActiveSkin.FONTS_DATA;
				// Network Type
				DataGridLabelColumn colLabel;
				colLabel = new DataGridLabelColumn();
				colLabel.MappingName = "Connection Type";					// DataColumn name
				colLabel.HeaderText = "Connection" + Environment.NewLine + "Type";		// header label
				colLabel.ReadOnly = true;
				colLabel.Width = 100;										// column width
				objTableStyle.GridColumnStyles.Add(colLabel);

                // Service Provider
				colLabel = new DataGridLabelColumn();
				colLabel.MappingName = "Service Provider";					// DataColumn name
				colLabel.HeaderText = "Service" + Environment.NewLine + "Provider";		// header label
				colLabel.ReadOnly = true;
				colLabel.Width = 100;										// column width
				objTableStyle.GridColumnStyles.Add(colLabel);

                // No Of connections
                colLabel = new DataGridLabelColumn();
                colLabel.MappingName = "Number of Connections";						// DataColumn name
                colLabel.HeaderText = "Number of" + Environment.NewLine + "Connections ";			// header label
				colLabel.ReadOnly = true;
                colLabel.TextBox.Enabled = false;
                // The last column takes the width left after the two 100-pixel columns; at the
                // designer width of 216 that leaves 16 pixels.
                colLabel.Width = this.dgDetails.Width - 200;												// column width
                objTableStyle.GridColumnStyles.Add(colLabel);
					
				dgDetails.TableStyles.Add(objTableStyle);
			}
			catch (Exception e)
			{
				GUIFuncLib.ActiveBugsHandler.Log(e, "CyreZo");
			}
		}
		private void ExportUsageDataToCsvFile()
		{
			string fileName = "";
			System.IO.StreamWriter writer = null;
			try
			{
				Environment.SpecialFolder folder = Environment.SpecialFolder.DesktopDirectory;

				System.IO.DirectoryInfo dirInfo = new System.IO.DirectoryInfo(Environment.GetFolderPath(folder));
				// The file name is fixed, and a StreamWriter opened with a path overwrites any
				// existing UsageReport.csv on the desktop.
				fileName = System.IO.Path.Combine(dirInfo.FullName, "UsageReport.csv");
				writer = new System.IO.StreamWriter(fileName);

				writer.WriteLine("Usage Report");
				writer.WriteLine("User Name ," + GUIFuncLib.DataHandler.CriticalDetails.UserSecurityDetails.UserLoginID);
				writer.WriteLine("Report Date ," + DateTime.Now.ToShortDateString());
				writer.WriteLine(",");
				// The headers lay out three blocks of two columns, separated by empty columns, in
				// the order getDataString writes them: current, previous, year to date.
				writer.WriteLine(",,Current Month,,,Previous Month,,,Year to Date,," );
				writer.WriteLine(",,Volume (MB),Duration (hh:mm:ss),,Volume (MB),Duration (hh:mm:ss),,Volume (MB/Packet),Duration (hh:mm:ss)");
				writer.WriteLine(",");
				
				// Opens the helper only if it was closed, as UpdateUsageReport does. A fetch
				// failure is logged, and writing continues with whatever the view fields hold.
				bool logOnOff = GUISessionDataHelper.IsOpen;	
				try
				{
					if (!logOnOff)
						GUISessionDataHelper.Open("Microsoft.Jet.OLEDB.4.0", "Admin", "", "", "ReadWrite");
					previousDataView = GUISessionDataHelper.GetPreviousMonthData();
					yeartoDataView = GUISessionDataHelper.GetData(new DateTime(DateTime.Now.Year, 1, 1), DateTime.Now, null);
					if (!logOnOff)
						GUISessionDataHelper.Close();
				}
				catch (Exception e)
				{
					GUIFuncLib.ActiveBugsHandler.Log(e, "CyreZo");
				}

				writer.WriteLine("All used Networks,");
				// currentDataView is not refetched; it holds the range SelectRange last loaded.
				getDataString(currentDataView, previousDataView, yeartoDataView, writer);				
			}
			catch (Exception e)
			{
				GUIFuncLib.ActiveBugsHandler.Log(e, "CyreZo");
				// Rethrowing after logging lets imgButtonExporttocsv_Click skip its status text
				// and success message. The finally block still closes the writer, so the file
				// handle is released.
				throw;
			}
			finally
			{
				if (writer != null)
					writer.Close();
			}
		}
		/// <summary>
		/// Writes one CSV line for each NetworkType value that has at least one matching row in any
		/// of the three views. A null view throws, and that error is logged and rethrown.
		/// </summary>
		private void getDataString(DataView cData, DataView pData, DataView yData, System.IO.StreamWriter objWriter)
		{
			int nwType = 0;			
			bool flag = false;
			try
			{
				string volMonth,durMonth,volPre,durPre,volYear,durYear;

				// Enum.GetValues returns the values sorted, so the CSV lines follow the enum's
				// numeric order.
				foreach (object objNwType in Enum.GetValues(typeof(NetworkType)))
				{
					nwType = (int)objNwType;
					volMonth = durMonth = volPre = durPre = volYear = durYear="";
					string nwTypeStr = ((NetworkType)objNwType).ToString();

					// previous month and year to date rows pass through volMonth/durMonth into their own columns; the current rows come last
					foreach (DataView view in new DataView[] { pData, yData, cData })
					foreach (DataRow drv in view.Table.Rows)
						if (Convert.ToInt32(drv["network"]) == nwType)
						{
							flag = true;
							
							// Units are matched against localized strings. KB is divided by 1024
							// and Bytes by 1024*1024, each rounded to two places and shown in MB;
							// for example, 1536 KB gives 1.5 MB. Any other unit is written raw
							// with its own unit text.
							if (drv["volunit"].ToString() == GUIFuncLib.ActiveLang.getString(Common.KB))
								volMonth = Decimal.Round(Convert.ToDecimal(drv["tottraffic"]) / 1024, 2).ToString()
									+ " " + GUIFuncLib.ActiveLang.getString(Common.MB);
							else if (drv["volunit"].ToString() == GUIFuncLib.ActiveLang.getString(Common.Bytes))
								volMonth = Decimal.Round(Convert.ToDecimal(drv["tottraffic"]) / (1024 * 1024), 2).ToString()
									+ " " + GUIFuncLib.ActiveLang.getString(Common.MB);
							else
								volMonth = drv["tottraffic"].ToString() + " " + drv["volunit"].ToString();

							// Seconds are split into hh:mm:ss. For example, 3725 gives 1 hour with
							// 125 seconds left, which is 2 minutes and 5 seconds, written as
							// 01:02:05. PadLeft only pads, so 100 or more hours print in full.
							long hours = Convert.ToInt64(drv["totalduration"]) / 3600;
							int minutesInSec = Convert.ToInt32(drv["totalduration"]) % 3600;
							int minutes = minutesInSec / 60;
							int sec = minutesInSec % 60;
							durMonth = hours.ToString().PadLeft(2, '0') + ":"
								+ minutes.ToString().PadLeft(2, '0') + ":"
								+ sec.ToString().PadLeft(2, '0');
							// When one view holds several rows for the same network, the last row
							// wins in that view's column pair.
							if (view == pData) { volPre = volMonth; durPre = durMonth; volMonth = durMonth = ""; }
							else if (view == yData) { volYear = volMonth; durYear = durMonth; volMonth = durMonth = ""; }
						}

					// flag is reset after each network so that a line is written only for networks
					// found in this pass.
					if (flag)
						objWriter.WriteLine(nwTypeStr + ",," + volMonth + "," + durMonth + ",," + volPre + "," + durPre + ",," + volYear + "," + durYear);
					flag = false;
				}

			}
			catch (Exception e)
			{
				GUIFuncLib.ActiveBugsHandler.Log(e, "CyreZo");
				throw;
			}
		}
	
		#endregion
		#region  COMMON_CODE
        //-----------------------------------------------
        // COMMAN_CODE
        //-----------------------------------------------
        private void imgButtonExporttocsv_Click(object sender, System.EventArgs e)
        {
            try
            {
                // ExportUsageDataToCsvFile rethrows its errors, so the status text and the success
                // message below are reached only when the file was written.
                ExportUsageDataToCsvFile();
                GUISessionPlugin.sessionPluginController.StatusMesaages = GUIFuncLib.ActiveLang.getString(Common.UsageReportExportCSV);
                DisplayMessage.Show(GUIFuncLib.ActiveLang.getString(Common.UsageReportExported), this,
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                GUIFuncLib.ActiveBugsHandler.Log(ex, "CyreZo");
            }
        }

        private void imgButtonClose_Click(object sender, System.EventArgs e)
        {
            // Notifies the session controller before the form closes itself.
            GUISessionPlugin.sessionPluginController.PerformGUIAct(MainPluginActs.CLOSE_THIS_DIALOG);
            this.Close();
        }

        private void imgButtonSessionReport_Click(object sender, System.EventArgs e)
        {
            try
            {
                GUISessionPlugin.OnClickSessionReport(sender, e);
            }
            catch (Exception ex)
            {
                GUIFuncLib.ActiveBugsHandler.Log(ex, "CyreZo");
            }
        }
        #endregion

		#region  EVENTS

        /// <summary>
        /// Handler for the plugin's ChangeConnectionState event; Connection Info is enabled only
        /// while the given state is true.
        /// </summary>
        private void OnChangeConnectionState(bool stateOfConnection)
        {
            try
            {
                this.imgButtonSessionReport.Enabled = stateOfConnection;
            }
            catch (Exception ex)
            {
                GUIFuncLib.ActiveBugsHandler.Log(ex, "CyreZo");
            }
        }
		#endregion
		#region DISPOSE_CODE
		protected override void Dispose( bool disposing )
		{
            // Clears the plugin's static reference and unsubscribes before disposing. Removing
            // with a new delegate works because delegates compare equal by target and method, and
            // without the removal the plugin's event would keep this form reachable.
            GUISessionPlugin.frmUsageReport = null;
            guiSessionPlugin.ChangeConnectionState -= new GUISessionPlugin.SessionReportDelegate(this.OnChangeConnectionState);
			
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        #endregion

		#region DESIGNER_CODE
		//-----------------------------------------------
		// DESIGNER_CODE
		//-----------------------------------------------
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmUsageReport));
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Column 0");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Column 1");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Column 2");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Column 0");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Column 1");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn3 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Column 2");
            this.mainPanel = new CyreZo.flexInfoArcPanel();
            this.flexPanelPeriod = new CyreZo.flexInfoArcPanel();
            this.lblTo = new System.Windows.Forms.Label();
            this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
            this.lblSelectDataRange = new System.Windows.Forms.Label();
            this.rbPeriod = new System.Windows.Forms.RadioButton();
            this.rbPreviousMonth = new System.Windows.Forms.RadioButton();
            this.rbCurrentMonth = new System.Windows.Forms.RadioButton();
            this.rbCurrentWeek = new System.Windows.Forms.RadioButton();
            this.rbToday = new System.Windows.Forms.RadioButton();
            this.flexBarUsage = new CyreZo.FlexBar();
            this.zmdgDetails = new CyreZo.ZMAdvanceDataGrid();
            this.ultraDataSource1 = new Infragistics.Win.UltraWinDataSource.UltraDataSource();
            this.dgDetails = new System.Windows.Forms.DataGrid();
            this.flexPanelSMS = new CyreZo.flexInfoArcPanel();
            this.pctBoxSMS = new System.Windows.Forms.PictureBox();
            this.lblSmsSentValue = new System.Windows.Forms.Label();
            this.lblSmsReceived = new System.Windows.Forms.Label();
            this.lblSMSreportheading = new System.Windows.Forms.Label();
            this.lblSmsReceivedValue = new System.Windows.Forms.Label();
            this.lblSmsSent = new System.Windows.Forms.Label();
            this.flexBarPacket = new CyreZo.FlexBar();
            this.imgButtonPreviousmonth = new CyreZo.ImgButton();
            this.imgButtonCurrentmonth = new CyreZo.ImgButton();
            this.imgButtonYeartodate = new CyreZo.ImgButton();
            this.lblReportCaption = new System.Windows.Forms.Label();
            this.imgButtonClose = new CyreZo.ImgButton();
            this.imgButtonSessionReport = new CyreZo.ImgButton();
            this.imgButtonExporttocsv = new CyreZo.ImgButton();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.mainPanel.SuspendLayout();
            this.flexPanelPeriod.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zmdgDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgDetails)).BeginInit();
            this.flexPanelSMS.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.BorderWidth = 1F;
            this.mainPanel.Controls.Add(this.zmdgDetails);
            this.mainPanel.Controls.Add(this.dgDetails);
            this.mainPanel.Controls.Add(this.flexPanelSMS);
            this.mainPanel.Controls.Add(this.flexBarUsage);
            this.mainPanel.Controls.Add(this.flexPanelPeriod);
            this.mainPanel.HeaderCaptionImage = null;
            this.mainPanel.HeaderCaptionText = null;
            this.mainPanel.Location = new System.Drawing.Point(16, 48);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.ShowHeader = false;
            this.mainPanel.Size = new System.Drawing.Size(742, 336);
            this.mainPanel.TabIndex = 0;
            // 
            // flexPanelPeriod
            // 
            this.flexPanelPeriod.BorderWidth = 1F;
            this.flexPanelPeriod.Controls.Add(this.lblTo);
            this.flexPanelPeriod.Controls.Add(this.dateTimePickerTo);
            this.flexPanelPeriod.Controls.Add(this.dateTimePickerFrom);
            this.flexPanelPeriod.Controls.Add(this.lblSelectDataRange);
            this.flexPanelPeriod.Controls.Add(this.rbPeriod);
            this.flexPanelPeriod.Controls.Add(this.rbPreviousMonth);
            this.flexPanelPeriod.Controls.Add(this.rbCurrentMonth);
            this.flexPanelPeriod.Controls.Add(this.rbCurrentWeek);
            this.flexPanelPeriod.Controls.Add(this.rbToday);
            this.flexPanelPeriod.HeaderCaptionImage = null;
            this.flexPanelPeriod.HeaderCaptionText = null;
            this.flexPanelPeriod.Location = new System.Drawing.Point(536, 16);
            this.flexPanelPeriod.Name = "flexPanelPeriod";
            this.flexPanelPeriod.ShowHeader = false;
            this.flexPanelPeriod.Size = new System.Drawing.Size(197, 224);
            this.flexPanelPeriod.TabIndex = 50;
            // 
            // lblTo
            // 
            this.lblTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.lblTo.Location = new System.Drawing.Point(72, 172);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(32, 16);
            this.lblTo.TabIndex = 8;
            this.lblTo.Text = "to";
            this.lblTo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dateTimePickerTo
            // 
            this.dateTimePickerTo.Enabled = false;
            this.dateTimePickerTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerTo.Location = new System.Drawing.Point(48, 192);
            this.dateTimePickerTo.Name = "dateTimePickerTo";
            this.dateTimePickerTo.Size = new System.Drawing.Size(96, 20);
            this.dateTimePickerTo.TabIndex = 7;
            this.dateTimePickerTo.ValueChanged += new System.EventHandler(this.dateTimePickerTo_ValueChanged);
            // 
            // dateTimePickerFrom
            // 
            this.dateTimePickerFrom.Enabled = false;
            this.dateTimePickerFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerFrom.Location = new System.Drawing.Point(48, 152);
            this.dateTimePickerFrom.Name = "dateTimePickerFrom";
            this.dateTimePickerFrom.Size = new System.Drawing.Size(96, 20);
            this.dateTimePickerFrom.TabIndex = 6;
            this.dateTimePickerFrom.ValueChanged += new System.EventHandler(this.dateTimePickerFrom_ValueChanged);
            // 
            // lblSelectDataRange
            // 
            this.lblSelectDataRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.lblSelectDataRange.Location = new System.Drawing.Point(8, 8);
            this.lblSelectDataRange.Name = "lblSelectDataRange";
            this.lblSelectDataRange.Size = new System.Drawing.Size(152, 16);
            this.lblSelectDataRange.TabIndex = 5;
            this.lblSelectDataRange.Text = "View Data for";
            this.lblSelectDataRange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rbPeriod
            // 
            this.rbPeriod.Location = new System.Drawing.Point(8, 128);
            this.rbPeriod.Name = "rbPeriod";
            this.rbPeriod.Size = new System.Drawing.Size(176, 24);
            this.rbPeriod.TabIndex = 4;
            this.rbPeriod.Text = "Specific Period";
            this.rbPeriod.Click += new System.EventHandler(this.rbPeriod_Click);
            // 
            // rbPreviousMonth
            // 
            this.rbPreviousMonth.Location = new System.Drawing.Point(8, 104);
            this.rbPreviousMonth.Name = "rbPreviousMonth";
            this.rbPreviousMonth.Size = new System.Drawing.Size(176, 24);
            this.rbPreviousMonth.TabIndex = 3;
            this.rbPreviousMonth.Text = "Previous Month";
            this.rbPreviousMonth.Click += new System.EventHandler(this.rbPreviousMonth_Click);
            // 
            // rbCurrentMonth
            // 
            this.rbCurrentMonth.Location = new System.Drawing.Point(8, 80);
            this.rbCurrentMonth.Name = "rbCurrentMonth";
            this.rbCurrentMonth.Size = new System.Drawing.Size(176, 24);
            this.rbCurrentMonth.TabIndex = 2;
            this.rbCurrentMonth.Text = "Current Month";
            this.rbCurrentMonth.Click += new System.EventHandler(this.rbCurrentMonth_Click);
            // 
            // rbCurrentWeek
            // 
            this.rbCurrentWeek.Location = new System.Drawing.Point(8, 56);
            this.rbCurrentWeek.Name = "rbCurrentWeek";
            this.rbCurrentWeek.Size = new System.Drawing.Size(176, 24);
            this.rbCurrentWeek.TabIndex = 1;
            this.rbCurrentWeek.Text = "Current Week";
            this.rbCurrentWeek.Click += new System.EventHandler(this.rbCurrentWeek_Click);
            // 
            // rbToday
            // 
            this.rbToday.Location = new System.Drawing.Point(8, 32);
            this.rbToday.Name = "rbToday";
            this.rbToday.Size = new System.Drawing.Size(176, 24);
            this.rbToday.TabIndex = 0;
            this.rbToday.Text = "Today";
            this.rbToday.Click += new System.EventHandler(this.rbToday_Click);
            // 
            // flexBarUsage
            // 
            this.flexBarUsage.AxisBorderColor = System.Drawing.Color.Empty;
            this.flexBarUsage.AxisBorderWidth = 2;
            this.flexBarUsage.BarBorderColor = System.Drawing.Color.Empty;
            this.flexBarUsage.BarBorderWidth = 1;
            this.flexBarUsage.Location = new System.Drawing.Point(240, 52);
            this.flexBarUsage.Name = "flexBarUsage";
            this.flexBarUsage.ScaleBorderColor = System.Drawing.Color.Empty;
            this.flexBarUsage.ScaleBorderWidth = 0;
            this.flexBarUsage.Size = new System.Drawing.Size(288, 192);
            this.flexBarUsage.TabIndex = 56;
            // 
            // zmdgDetails
            // 
            this.zmdgDetails.DataSource = this.ultraDataSource1;
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.zmdgDetails.DisplayLayout.Appearance = appearance1;
            this.zmdgDetails.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridColumn1.ColSpan = ((short)(2));
            ultraGridColumn1.Header.Fixed = true;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Width = 68;
            ultraGridColumn2.Header.Fixed = true;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.Width = 69;
            ultraGridColumn3.Header.VisiblePosition = 2;
            ultraGridColumn3.Width = 85;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3});
            this.zmdgDetails.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.zmdgDetails.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.zmdgDetails.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.zmdgDetails.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.zmdgDetails.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.zmdgDetails.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.zmdgDetails.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this.zmdgDetails.DisplayLayout.MaxColScrollRegions = 1;
            this.zmdgDetails.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.zmdgDetails.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance6.BackColor = System.Drawing.SystemColors.Highlight;
            appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.zmdgDetails.DisplayLayout.Override.ActiveRowAppearance = appearance6;
            this.zmdgDetails.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.Free;
            this.zmdgDetails.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.zmdgDetails.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.zmdgDetails.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            this.zmdgDetails.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.zmdgDetails.DisplayLayout.Override.CellAppearance = appearance8;
            this.zmdgDetails.DisplayLayout.Override.CellPadding = 0;
            this.zmdgDetails.DisplayLayout.Override.ColumnSizingArea = Infragistics.Win.UltraWinGrid.ColumnSizingArea.AllRowsOfBand;
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance9.BorderColor = System.Drawing.SystemColors.Window;
            this.zmdgDetails.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            appearance10.FontData.SizeInPoints = 8F;
            appearance10.TextHAlign = Infragistics.Win.HAlign.Center;
            appearance10.TextTrimming = ((Infragistics.Win.TextTrimming)((Infragistics.Win.TextTrimming.Wrap | Infragistics.Win.TextTrimming.EllipsisCharacter)));
            appearance10.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.zmdgDetails.DisplayLayout.Override.HeaderAppearance = appearance10;
            this.zmdgDetails.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.Windows;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            this.zmdgDetails.DisplayLayout.Override.RowAppearance = appearance11;
            this.zmdgDetails.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
            this.zmdgDetails.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            this.zmdgDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.zmdgDetails.Location = new System.Drawing.Point(8, 24);
            this.zmdgDetails.Name = "zmdgDetails";
            this.zmdgDetails.Size = new System.Drawing.Size(224, 280);
            this.zmdgDetails.TabIndex = 57;
            this.zmdgDetails.Text = "zmAdvanceDataGrid1";
            this.zmdgDetails.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.zmdgDetails_InitializeRow);
            // 
            // ultraDataSource1
            // 
            this.ultraDataSource1.Band.Columns.AddRange(new object[] {
            ultraDataColumn1,
            ultraDataColumn2,
            ultraDataColumn3});
            // 
            // dgDetails
            // 
            this.dgDetails.BackColor = System.Drawing.Color.LightGray;
            this.dgDetails.BackgroundColor = System.Drawing.Color.White;
            this.dgDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dgDetails.CaptionBackColor = System.Drawing.Color.LightSteelBlue;
            this.dgDetails.CaptionFont = new System.Drawing.Font("Verdana", 9.75F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.dgDetails.CaptionVisible = false;
            this.dgDetails.DataMember = "";
            this.dgDetails.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgDetails.Location = new System.Drawing.Point(16, 24);
            this.dgDetails.Name = "dgDetails";
            this.dgDetails.ReadOnly = true;
            this.dgDetails.RowHeadersVisible = false;
            this.dgDetails.Size = new System.Drawing.Size(216, 280);
            this.dgDetails.TabIndex = 49;
            this.dgDetails.Visible = false;
            // 
            // flexPanelSMS
            // 
            this.flexPanelSMS.BorderWidth = 1F;
            this.flexPanelSMS.Controls.Add(this.pctBoxSMS);
            this.flexPanelSMS.Controls.Add(this.lblSmsSentValue);
            this.flexPanelSMS.Controls.Add(this.lblSmsReceived);
            this.flexPanelSMS.Controls.Add(this.lblSMSreportheading);
            this.flexPanelSMS.Controls.Add(this.lblSmsReceivedValue);
            this.flexPanelSMS.Controls.Add(this.lblSmsSent);
            this.flexPanelSMS.HeaderCaptionImage = null;
            this.flexPanelSMS.HeaderCaptionText = null;
            this.flexPanelSMS.Location = new System.Drawing.Point(494, 248);
            this.flexPanelSMS.Name = "flexPanelSMS";
            this.flexPanelSMS.ShowHeader = false;
            this.flexPanelSMS.Size = new System.Drawing.Size(240, 80);
            this.flexPanelSMS.TabIndex = 55;
            // 
            // pctBoxSMS
            // 
            this.pctBoxSMS.Image = ((System.Drawing.Image)(resources.GetObject("pctBoxSMS.Image")));
            this.pctBoxSMS.Location = new System.Drawing.Point(8, 32);
            this.pctBoxSMS.Name = "pctBoxSMS";
            this.pctBoxSMS.Size = new System.Drawing.Size(56, 30);
            this.pctBoxSMS.TabIndex = 55;
            this.pctBoxSMS.TabStop = false;
            // 
            // lblSmsSentValue
            // 
            this.lblSmsSentValue.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.lblSmsSentValue.Location = new System.Drawing.Point(161, 33);
            this.lblSmsSentValue.Name = "lblSmsSentValue";
            this.lblSmsSentValue.Size = new System.Drawing.Size(63, 16);
            this.lblSmsSentValue.TabIndex = 54;
            this.lblSmsSentValue.Text = "0";
            this.lblSmsSentValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSmsReceived
            // 
            this.lblSmsReceived.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblSmsReceived.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.lblSmsReceived.Location = new System.Drawing.Point(68, 53);
            this.lblSmsReceived.Name = "lblSmsReceived";
            this.lblSmsReceived.Size = new System.Drawing.Size(80, 16);
            this.lblSmsReceived.TabIndex = 53;
            this.lblSmsReceived.Text = "Received";
            this.lblSmsReceived.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSMSreportheading
            // 
            this.lblSMSreportheading.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblSMSreportheading.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.lblSMSreportheading.Location = new System.Drawing.Point(8, 8);
            this.lblSMSreportheading.Name = "lblSMSreportheading";
            this.lblSMSreportheading.Size = new System.Drawing.Size(224, 16);
            this.lblSMSreportheading.TabIndex = 50;
            this.lblSMSreportheading.Text = "SMS/Text Messaging Report";
            this.lblSMSreportheading.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSmsReceivedValue
            // 
            this.lblSmsReceivedValue.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblSmsReceivedValue.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.lblSmsReceivedValue.Location = new System.Drawing.Point(161, 53);
            this.lblSmsReceivedValue.Name = "lblSmsReceivedValue";
            this.lblSmsReceivedValue.Size = new System.Drawing.Size(63, 16);
            this.lblSmsReceivedValue.TabIndex = 52;
            this.lblSmsReceivedValue.Text = "0";
            this.lblSmsReceivedValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSmsSent
            // 
            this.lblSmsSent.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblSmsSent.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.lblSmsSent.Location = new System.Drawing.Point(68, 33);
            this.lblSmsSent.Name = "lblSmsSent";
            this.lblSmsSent.Size = new System.Drawing.Size(56, 16);
            this.lblSmsSent.TabIndex = 51;
            this.lblSmsSent.Text = "Sent";
            this.lblSmsSent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flexBarPacket
            // 
            this.flexBarPacket.AxisBorderColor = System.Drawing.Color.Empty;
            this.flexBarPacket.AxisBorderWidth = 2;
            this.flexBarPacket.BarBorderColor = System.Drawing.Color.Empty;
            this.flexBarPacket.BarBorderWidth = 1;
            this.flexBarPacket.Location = new System.Drawing.Point(0, 0);
            this.flexBarPacket.Name = "flexBarPacket";
            this.flexBarPacket.ScaleBorderColor = System.Drawing.Color.Empty;
            this.flexBarPacket.ScaleBorderWidth = 0;
            this.flexBarPacket.TabIndex = 0;
            // 
            // imgButtonPreviousmonth
            // 
            this.imgButtonPreviousmonth.AutoSize = false;
            this.imgButtonPreviousmonth.Caption = "";
            this.imgButtonPreviousmonth.CaptionAlignment = false;
            this.imgButtonPreviousmonth.CaptionAtBottom = false;
            this.imgButtonPreviousmonth.ImageOff = null;
            this.imgButtonPreviousmonth.ImageOn = null;
            this.imgButtonPreviousmonth.Location = new System.Drawing.Point(0, 0);
            this.imgButtonPreviousmonth.Name = "imgButtonPreviousmonth";
            this.imgButtonPreviousmonth.ShowFocusRect = false;
            this.imgButtonPreviousmonth.TabIndex = 0;
            // 
            // imgButtonCurrentmonth
            // 
            this.imgButtonCurrentmonth.AutoSize = false;
            this.imgButtonCurrentmonth.Caption = "";
            this.imgButtonCurrentmonth.CaptionAlignment = false;
            this.imgButtonCurrentmonth.CaptionAtBottom = false;
            this.imgButtonCurrentmonth.ImageOff = null;
            this.imgButtonCurrentmonth.ImageOn = null;
            this.imgButtonCurrentmonth.Location = new System.Drawing.Point(0, 0);
            this.imgButtonCurrentmonth.Name = "imgButtonCurrentmonth";
            this.imgButtonCurrentmonth.ShowFocusRect = false;
            this.imgButtonCurrentmonth.TabIndex = 0;
            // 
            // imgButtonYeartodate
            // 
            this.imgButtonYeartodate.AutoSize = false;
            this.imgButtonYeartodate.Caption = "";
            this.imgButtonYeartodate.CaptionAlignment = false;
            this.imgButtonYeartodate.CaptionAtBottom = false;
            this.imgButtonYeartodate.ImageOff = null;
            this.imgButtonYeartodate.ImageOn = null;
            this.imgButtonYeartodate.Location = new System.Drawing.Point(0, 0);
            this.imgButtonYeartodate.Name = "imgButtonYeartodate";
            this.imgButtonYeartodate.ShowFocusRect = false;
            this.imgButtonYeartodate.TabIndex = 0;
            // 
            // lblReportCaption
            // 
            this.lblReportCaption.AutoSize = true;
            this.lblReportCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblReportCaption.Font = new System.Drawing.Font("Verdana", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.lblReportCaption.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblReportCaption.Location = new System.Drawing.Point(24, 8);
            this.lblReportCaption.Name = "lblReportCaption";
            this.lblReportCaption.Size = new System.Drawing.Size(176, 33);
            this.lblReportCaption.TabIndex = 44;
            this.lblReportCaption.Text = "Usage Report";
            this.lblReportCaption.Visible = false;
            // 
            // imgButtonClose
            // 
            this.imgButtonClose.AutoSize = false;
            this.imgButtonClose.Caption = "";
            this.imgButtonClose.CaptionAlignment = false;
            this.imgButtonClose.CaptionAtBottom = false;
            this.imgButtonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.imgButtonClose.ImageOff = null;
            this.imgButtonClose.ImageOn = null;
            this.imgButtonClose.Location = new System.Drawing.Point(352, 392);
            this.imgButtonClose.Name = "imgButtonClose";
            this.imgButtonClose.ShowFocusRect = false;
            this.imgButtonClose.Size = new System.Drawing.Size(120, 20);
            this.imgButtonClose.TabIndex = 58;
            this.imgButtonClose.Click += new System.EventHandler(this.imgButtonClose_Click);
            // 
            // imgButtonSessionReport
            // 
            this.imgButtonSessionReport.AutoSize = false;
            this.imgButtonSessionReport.Caption = "";
            this.imgButtonSessionReport.CaptionAlignment = false;
            this.imgButtonSessionReport.CaptionAtBottom = false;
            this.imgButtonSessionReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.imgButtonSessionReport.ImageOff = null;
            this.imgButtonSessionReport.ImageOn = null;
            this.imgButtonSessionReport.Location = new System.Drawing.Point(621, 391);
            this.imgButtonSessionReport.Name = "imgButtonSessionReport";
            this.imgButtonSessionReport.ShowFocusRect = false;
            this.imgButtonSessionReport.Size = new System.Drawing.Size(120, 20);
            this.imgButtonSessionReport.TabIndex = 56;
            this.imgButtonSessionReport.Click += new System.EventHandler(this.imgButtonSessionReport_Click);
            // 
            // imgButtonExporttocsv
            // 
            this.imgButtonExporttocsv.AutoSize = false;
            this.imgButtonExporttocsv.Caption = "";
            this.imgButtonExporttocsv.CaptionAlignment = false;
            this.imgButtonExporttocsv.CaptionAtBottom = false;
            this.imgButtonExporttocsv.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.imgButtonExporttocsv.ImageOff = null;
            this.imgButtonExporttocsv.ImageOn = null;
            this.imgButtonExporttocsv.Location = new System.Drawing.Point(488, 391);
            this.imgButtonExporttocsv.Name = "imgButtonExporttocsv";
            this.imgButtonExporttocsv.ShowFocusRect = false;
            this.imgButtonExporttocsv.Size = new System.Drawing.Size(120, 20);
            this.imgButtonExporttocsv.TabIndex = 46;
            this.imgButtonExporttocsv.Click += new System.EventHandler(this.imgButtonExporttocsv_Click);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.Text = "notifyIcon1";
            this.notifyIcon1.Visible = true;
            // 
            // FrmUsageReport
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(792, 422);
            this.Controls.Add(this.lblReportCaption);
            this.Controls.Add(this.imgButtonSessionReport);
            this.Controls.Add(this.imgButtonClose);
            this.Controls.Add(this.imgButtonExporttocsv);
            this.Controls.Add(this.mainPanel);
            this.Name = "FrmUsageReport";
            this.Text = "FrmUsageReport";
            this.mainPanel.ResumeLayout(false);
            this.flexPanelPeriod.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.zmdgDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgDetails)).EndInit();
            this.flexPanelSMS.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void rbToday_Click(object sender, System.EventArgs e)
        {
            SelectRange(ReportRange.Today);
        }

        private void rbCurrentWeek_Click(object sender, System.EventArgs e)
        {
            SelectRange(ReportRange.CurrentWeek);
        }

        private void rbCurrentMonth_Click(object sender, System.EventArgs e)
        {
            SelectRange(ReportRange.CurrentMonth);
        }

        private void rbPreviousMonth_Click(object sender, System.EventArgs e)
        {
            SelectRange(ReportRange.PreviousMonth);
        }

        private void rbPeriod_Click(object sender, System.EventArgs e)
        {
            SelectRange(ReportRange.SpecificPeriod);
        }

        /// <summary>
        /// The two pickers bound each other: the start sets the end's MinDate and the end sets the
        /// start's MaxDate, so an end before the start can't be picked. Every change reloads the
        /// report.
        /// </summary>
        private void dateTimePickerFrom_ValueChanged(object sender, System.EventArgs e)
        {
            dateTimePickerTo.MinDate = dateTimePickerFrom.Value.Date;
            SelectRange(ReportRange.SpecificPeriod);
        }

        private void dateTimePickerTo_ValueChanged(object sender, System.EventArgs e)
        {
            dateTimePickerFrom.MaxDate = dateTimePickerTo.Value.Date;
            SelectRange(ReportRange.SpecificPeriod);
        }
        private void SelectRange(ReportRange range)
        {
            // The pickers stay locked unless Specific Period is checked; the SpecificPeriod case
            // below unlocks them.
            if (!rbPeriod.Checked)
            {
                dateTimePickerFrom.Enabled = false;
                dateTimePickerTo.Enabled = false;
            }
            switch (range)
            {
                case ReportRange.Today:
                    UpdateUsageReport(System.DateTime.Today, System.DateTime.Today);
                    break;

                case ReportRange.CurrentWeek:
                    // DayOfWeek counts from Sunday as 0, so the week starts on the most recent
                    // Sunday. On a Wednesday (3) the range starts three days back, and on a Sunday
                    // it covers only today.
                    UpdateUsageReport(System.DateTime.Today.Subtract(System.TimeSpan.FromDays((int)System.DateTime.Today.DayOfWeek)), System.DateTime.Today);   
                    break;

                case ReportRange.CurrentMonth:
                    // Runs from the first of the current month up to today.
                    System.DateTime dt=new System.DateTime(System.DateTime.Today.Year,System.DateTime.Today.Month,1);
                    UpdateUsageReport(dt, System.DateTime.Today);
                    break;
                case ReportRange.PreviousMonth:
                    System.DateTime dtFrom = System.DateTime.Now;
                    System.DateTime dtTo = System.DateTime.Now;
                    // January rolls back to December of the prior year. In any other month,
                    // subtracting one is safe, and DaysInMonth gives that month's last day; called
                    // in March, the range ends on the 28th or 29th of February.
                    if (System.DateTime.Now.Month == 1)
                    {
                        dtFrom = new System.DateTime(System.DateTime.Today.Year - 1, 12, 1);
                        dtTo = new System.DateTime(System.DateTime.Today.Year - 1, 12, 31);
                    }
                    else
                    {
                        dtFrom = new System.DateTime(System.DateTime.Today.Year, System.DateTime.Today.Month - 1, 1);
                        dtTo = new System.DateTime(System.DateTime.Today.Year, System.DateTime.Today.Month - 1, System.DateTime.DaysInMonth(System.DateTime.Today.Year, System.DateTime.Today.Month - 1));
                    }
                    UpdateUsageReport(dtFrom, dtTo);
                    break;
                case ReportRange.SpecificPeriod:
                    dateTimePickerFrom.Enabled = true;
                    dateTimePickerTo.Enabled = true;
                    // Loads only when the end date is on or after the start date, comparing dates
                    // without time of day. The full picker values, including time, are what get
                    // passed on.
                    if (dateTimePickerTo.Value.Date.CompareTo(dateTimePickerFrom.Value.Date) >= 0)
                        UpdateUsageReport(dateTimePickerFrom.Value, dateTimePickerTo.Value);
                    else
                        DisplayMessage.Show(GUIFuncLib.ActiveLang.getString(Common.SelectValidDates), this, MessageBoxButtons.OK);
                    break;
            }
        }
		private void InitializeUsageBar(DataView objDataView)
		{
			try
			{
				// Old bars are cleared so each load redraws from scratch. One bar is added per
				// row, so several rows of one network type give several bars.
				this.flexBarUsage.Bars.Clear();
				this.flexBarUsage.AxisBorderColor = Color.Black;
				this.flexBarUsage.AxisBorderWidth = 1;
				this.flexBarUsage.ScaleBorderColor = Color.Black;
				this.flexBarUsage.ScaleBorderWidth = 1;
				this.flexBarUsage.BarBorderColor = Color.Black;
				this.flexBarUsage.BarBorderWidth = 1;
				this.flexBarUsage.LeftMargin = 60;
				this.flexBarUsage.RightMargin = 10;
				this.flexBarUsage.BottomMargin = 20;
				string networkType;
				foreach (DataRow dr in objDataView.Table.Rows)
				{
					// Convert.ToInt32 throws if the traffic value can't be converted to an int,
					// for example one above Int32.MaxValue. The catch then logs the error, and the
					// bars added so far stay.
					float nValue = Convert.ToInt32(dr["tottraffic"]);
					int networkValue = Convert.ToInt32(dr["network"]);

					Color color = NetworkColor.GetNetworkColor(networkValue);
					// An alpha of 200 out of 255 makes each bar slightly see-through over the
					// network's colour.
					Color barColor = Color.FromArgb(200, color);
					networkType = ((NetworkType)networkValue).ToString();
                    // The five cellular types share one name, CELLULAR, used for both bar texts;
                    // their values are not merged.
                    if( networkType == "GSM" || networkType == "GPRS" || networkType == "EDGE" || networkType == "UMTS"
                       || networkType == "CDMA")
					    networkType = "CELLULAR";

					string label = "";
					if (dr["volunit"].ToString() == GUIFuncLib.ActiveLang.getString(Common.KB))
					{
						// For LAN and WLAN, KB is converted to MB for both the label and the bar
						// height, and a negative result is flipped to positive. For example, 1536
						// KB gives a bar of 1.5 labelled 1.5 MB.
						if (networkType == "LAN" || networkType == "WLAN")//Bugzilla Bug# 1140
						{
							label = Decimal.Round(Convert.ToDecimal(dr["tottraffic"]) / 1024, 2).ToString()
							+ " " + GUIFuncLib.ActiveLang.getString(Common.MB);
							nValue = (float)Decimal.Round(Convert.ToDecimal(dr["tottraffic"]) / 1024, 2);
                            if (nValue < 0) //Bugzilla Id:2126 
                                nValue = -1 * nValue;
						}
						else
						{
							// Other network types take their label from getDataVolumeInUnit, while
							// the bar height is set to the KB value divided by 1024.
							label = guiSessionPlugin.getDataVolumeInUnit(Convert.ToDecimal(dr["tottraffic"]), out nValue);
							nValue = (float)Decimal.Round(Convert.ToDecimal(dr["tottraffic"]) / 1024, 2);
						}
               
					}
					else if (dr["volunit"].ToString() == GUIFuncLib.ActiveLang.getString(Common.Bytes))
					{
						// Bytes are divided by 1024*1024 for both the label and the height; for
						// example, 3145728 gives 3 MB.
						label = Decimal.Round(Convert.ToDecimal(dr["tottraffic"]) / (1024 * 1024), 2).ToString()
							+ " " + GUIFuncLib.ActiveLang.getString(Common.MB);
						nValue = (float)Decimal.Round(Convert.ToDecimal(dr["tottraffic"]) / (1024 * 1024), 2);

					}
					else
						label = dr["tottraffic"].ToString() + " " + dr["volunit"].ToString();

					// For any other unit, the height stays the raw integer traffic, and the label
					// shows the raw value with its unit.
					this.flexBarUsage.Bars.Add(new BarItem(nValue, barColor, networkType, label, networkType));
				}
			}
			catch (Exception ex)
			{
				GUIFuncLib.ActiveBugsHandler.Log(ex, "CyreZo");
			}
		}
		/// <summary>
		/// Builds the packet chart the way InitializeUsageBar builds its chart, but without
		/// grouping cellular types or flipping signs. In the KB case only the label is converted,
		/// so those bar heights stay in KB, while Bytes rows are scaled to MB.
		/// </summary>
		private void InitializePacketBar(DataView objDataView)
		{
			try
			{
				this.flexBarPacket.Bars.Clear();
				this.flexBarPacket.AxisBorderColor = Color.Black;
				this.flexBarPacket.AxisBorderWidth = 1;
				this.flexBarPacket.ScaleBorderColor = Color.Black;
				this.flexBarPacket.ScaleBorderWidth = 1;
				this.flexBarPacket.BarBorderColor = Color.Black;
				this.flexBarPacket.BarBorderWidth = 1;

				this.flexBarPacket.LeftMargin = 50;
				this.flexBarPacket.RightMargin = 100;

				foreach (DataRow dr in objDataView.Table.Rows)
				{
					float nValue = Convert.ToInt32(dr["tottraffic"]);
					int networkValue = Convert.ToInt32(dr["network"]);
					Color color = NetworkColor.GetNetworkColor(networkValue);
					Color barColor = Color.FromArgb(200, color);
					string networkType = ((NetworkType)networkValue).ToString();

					string label = "";
					if (dr["volunit"].ToString() == GUIFuncLib.ActiveLang.getString(Common.KB))
					{
						label = Decimal.Round(Convert.ToDecimal(dr["tottraffic"]) / 1024, 2).ToString()
							+ " " + GUIFuncLib.ActiveLang.getString(Common.MB);
					}
					else if (dr["volunit"].ToString() == GUIFuncLib.ActiveLang.getString(Common.Bytes))
					{
						label = Decimal.Round(Convert.ToDecimal(dr["tottraffic"]) / (1024 * 1024), 2).ToString()
							+ " " + GUIFuncLib.ActiveLang.getString(Common.MB);
						nValue = (float)Decimal.Round(Convert.ToDecimal(dr["tottraffic"]) / (1024 * 1024), 2);

					}
					else
						label = dr["tottraffic"].ToString() + " " + dr["volunit"].ToString();

					this.flexBarPacket.Bars.Add(new BarItem(nValue, barColor, networkType, label, networkType));
				}
			}
			catch (Exception ex)
			{
				GUIFuncLib.ActiveBugsHandler.Log(ex, "CyreZo");
			}
		}
		/// <summary>
		/// Refreshes the SMS labels only when one of the range buttons is disabled. A disabled
		/// current-month button refetches the counts; otherwise the year-to-date case redisplays
		/// the stored fields. The helper is opened and closed around this only when it was not
		/// already open.
		/// </summary>
		public void RefreshSMSReport()
		{
			bool logOnOff = false;	
			try
			{
				if (!this.imgButtonCurrentmonth.Enabled || !this.imgButtonYeartodate.Enabled)
				{
					logOnOff = GUISessionDataHelper.IsOpen;
					if (!logOnOff)
						GUISessionDataHelper.Open("Microsoft.Jet.OLEDB.4.0", "Admin", "", "", "ReadWrite");
						
					if (!imgButtonCurrentmonth.Enabled)
					{					
						try
						{
							// Unlike in UpdateUsageReport, the fields are not zeroed before this
							// ref call.
							GUISessionDataHelper.GetCurrentMonthSMSReport(ref this.smsRecd, ref this.smsSent);
							this.lblSmsReceivedValue.Text=this.smsRecd.ToString();
							this.lblSmsSentValue.Text=this.smsSent.ToString();
						}
						catch (Exception e)
						{
							GUIFuncLib.ActiveBugsHandler.Log(e, "CyreZo");
						}
					}
					else if (!imgButtonYeartodate.Enabled)
					{							
						try
						{
							this.lblSmsReceivedValue.Text=this.smsRecd.ToString();
							this.lblSmsSentValue.Text=this.smsSent.ToString();
						}
						catch (Exception e)
						{
							GUIFuncLib.ActiveBugsHandler.Log(e, "CyreZo");
						}
					}

					if (!logOnOff)
						GUISessionDataHelper.Close();
				}
			}
			catch (Exception e)
			{
				GUIFuncLib.ActiveBugsHandler.Log(e, "CyreZo");
			}
		} 

        /// <summary>
        /// Colours each grid row like the chart bar whose LeftItemText equals the row's first cell.
        /// The last matching bar wins, and rows with no match stay black.
        /// </summary>
        private void zmdgDetails_InitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
        {
            Infragistics.Win.UltraWinGrid.UltraGridRow row = e.Row;

            string str=null;
            try
            {
                  // A null cell value throws here and the exception is swallowed, leaving str
                  // null.
                  str=row.Cells[0].Value.ToString() ;
            }
            catch
            {
            }
            Color clr = Color.Black;
            for (int i = 0; i < flexBarUsage.Bars.Count; i++)
                if (flexBarUsage.Bars[i].LeftItemText == str)
                    clr = flexBarUsage.Bars[i].FillColor;
            row.Appearance.ForeColor = clr;
        }
		#endregion
    }
}
