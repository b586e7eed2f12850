/*
 * Declares a partial form's return codes (success 1, failure -1, no worksheet 0) and two
 * parameterless delegate types for progress display and thread start.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using Shared;

namespace Reports
{
	/// <summary>
	/// Summary description for frmExpiditingNewRpt.
	/// </summary>
	public partial class frmExpiditingNewRpt : System.Windows.Forms.Form
	{

		public enum ReturnCodes 
		{
			Success = 1,
			Failure = -1,
			NoWorksheet = 0
		}
		// Progress Bar//
		private delegate void ShowProgressBlank();
		public delegate void ThreadStart();
	}
}
