using System;
using System.Windows.Forms;

namespace CyreZo
{
	public partial class FrmConnectivityOptions
	{
		#region Default Profiles

		/// <summary>
		/// Shows the default profile of each network, or "None" where there is none
		/// </summary>
		private void fetchDefaultProfile( )
		{
			defaultProfile25Gn3G	= showDefaultProfile( simNetworkType, typeof( Profile ), lblGPRSProfileName ) ;
			defaultProfileWLAN		= showDefaultProfile( "WLAN", typeof( WLANProfile ), lblWLANProfileName ) ;
			defaultProfileLAN		= showDefaultProfile( "LAN", typeof( Profile ), lblLANProfileName ) ;
			defaultProfileDIALUP	= showDefaultProfile( "DIALUP", typeof( Profile ), lblDIALUPProfileName ) ;
		}

		/// <summary>
		/// Shows the name of a network's default profile in its label and keeps the profile in the label's tag
		/// </summary>
		/// <param name="networkType">Network whose default profile is shown</param>
		/// <param name="profileType">Type of the network's profiles</param>
		/// <param name="profileLabel">Label that shows the profile</param>
		/// <returns>File of the default profile, null when there is none</returns>
		private string showDefaultProfile( string networkType, Type profileType, Label profileLabel )
		{
			string profileFile	= null ;

			profileLabel.Text	= UNDETECTED_PROFILE ;
			profileLabel.Tag	= null ;
			try
			{
				profileFile		= GUIFuncLib.DataHandler.ProfilesMgr.getStdProfile( networkType ) ;

				if ( profileFile != null )
				{
					Profile profile		= GUIFuncLib.DataHandler.ProfilesMgr.LoadProfile( profileFile, profileType ) ;
					profileLabel.Text	= profile.Name ;
					profileLabel.Tag	= profile ;
				}
			}
			catch( Exception exp ) 
			{
				GUIFuncLib.ActiveBugsHandler.Log( exp, "CyreZo" ) ;
			}
			return profileFile ;
		}

		#endregion

		#region Connect Handlers

		/// <summary>
		/// Called when user clicks the cellular connect button
		/// </summary>
		private void OnClickConnectGprs( object sender, EventArgs e ) 
		{
			connectViaDefaultProfile( simNetworkType == GUIFuncLib.ActiveLang.getString( Common.UMTS ) ? NetworkType.KeyUMTS : NetworkType.KeyGPRS, lblGPRSProfileName ) ;
		}

		/// <summary>
		/// Called when user clicks the LAN connect button
		/// </summary>
		private void OnClickConnectLan( object sender, EventArgs e ) 
		{
			connectViaDefaultProfile( NetworkType.LAN, lblLANProfileName ) ;
		}

		/// <summary>
		/// Called when user clicks the dial-up connect button
		/// </summary>
		private void OnClickConnectDial( object sender, EventArgs e ) 
		{
			connectViaDefaultProfile( NetworkType.DIALUP, lblDIALUPProfileName ) ;
		}

		/// <summary>
		/// Connects with the default profile kept in the label's tag; without one the
		/// host asks the user for the credentials first
		/// </summary>
		/// <param name="networkType">Network to connect to</param>
		/// <param name="profileLabel">Label that keeps the network's default profile</param>
		private void connectViaDefaultProfile( NetworkType networkType, Label profileLabel ) 
		{
			Profile profile			= profileLabel.Tag as Profile ;
			bool availableOnly		= true ;
			bool isSetAsDefault		= false ;
			try
			{
				if ( profile == null )
				{
					profile	= new Profile( ) ;
					if ( !guiSessionPlugin.OnConfigConnectDialog( networkType, ref profile, ref availableOnly, ref isSetAsDefault, false ) )
						return ;
				}

				guiSessionPlugin.OnConnectViaPlugin( networkType, profile ) ;
			}
			catch( Exception exp ) 
			{
				GUIFuncLib.ActiveBugsHandler.Log( exp, "CyreZo" ) ;
			}
		}

		#endregion
	}
}
