/*
 * Models one row of a register table for data binding: a command code and name, and register
 * values for a default and two rails, some held as hex text and some as integers. It also holds a
 * read/write marker, several list selection indices, free text fields and check states. Each
 * setter compares with the stored value and raises PropertyChanged with its own name only on a
 * change. The integer and text forms are independent fields, and nothing here converts between
 * them, so code that updates one must set the other itself. ID gives each instance a distinct Guid
 * fixed at construction.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;
using System.ComponentModel;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Security.Principal;
using System.Runtime.InteropServices;

namespace EVNOTRO {
	public class RegisterList : INotifyPropertyChanged {

		//Event for automatic value update.
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Plain auto-property; changing it raises no notification.
		/// </summary>
		public int ByteCount { get; set; }

		/// <summary>
		/// Invokes the handlers only when some are attached. The literal name passed in must equal
		/// the bound property name, or the binding will not refresh.
		/// </summary>
		private void NotifyPropertyChanged(string info) {
			if (PropertyChanged != null) {
				PropertyChanged(this, new PropertyChangedEventArgs(info));
			}
		}

		/// <summary>
		/// Generated once per instance and exposed read-only, so two rows with identical register
		/// contents still differ by ID.
		/// </summary>
		private Guid idValue = Guid.NewGuid();
		public Guid ID { get { return idValue; } }

		//Command Code
		private int nCommandCode;
		public int CommandCode {
			get
			{
				return nCommandCode;
			}

			set
			{
				if (value != nCommandCode) {
					nCommandCode = value;
					NotifyPropertyChanged("CommandCode");
				}
			}
		}

		private string strCommandName = string.Empty;

		public string CommandName {
			get {
				return strCommandName;
			}

			set {
				if (value != strCommandName) {
					strCommandName = value;
					NotifyPropertyChanged("CommandName");
				}
			}
		}

		//Register Value for Rail2
		private string strRail2Value = "0x0000";
		/// <summary>
		/// The text values start as "0x0000" rather than empty. Assigning that same string to a
		/// fresh row raises nothing.
		/// </summary>
		public string strRegisterRail2Value {
			get {
				return strRail2Value;
			}

			set {
				if (value != strRail2Value) {
					strRail2Value = value;
					NotifyPropertyChanged("strRegisterRail2Value");
				}
			}
		}
		//Register Value Rail1
		private string strRail1Value = "0x0000";
		public string strRegisterRail1Value {
			get {
				return strRail1Value;
			}

			set {
				if (value != strRail1Value) {
					strRail1Value = value;
					NotifyPropertyChanged("strRegisterRail1Value");
				}
			}
		}
		//Write Or Read Property
		private string strWOR = "WR";
		/// <summary>
		/// Defaults to "WR"; the value is free text and is not checked against any fixed set here.
		/// </summary>
		public string strWRProperties {
			get {
				return strWOR;
			}

			set {
				if (value != strWOR) {
					strWOR = value;
					NotifyPropertyChanged("strWRProperties");
				}
			}
		}

		private int nRegisterValue;
		/// <summary>
		/// RegisterValue and RegisterRail2Value start at 0 while their text forms start at
		/// "0x0000". Rail 1 has only a text form, with no integer counterpart.
		/// </summary>
		public int RegisterValue {
			get {
				return nRegisterValue;
			}

			set {
				if (value != nRegisterValue) {
					nRegisterValue = value;
					NotifyPropertyChanged("RegisterValue");
				}
			}
		}

		private string strRegValue = "0x0000";

		public string strRegisterValue {
			get {
				return strRegValue;
			}

			set {
				if (value != strRegValue) {
					strRegValue = value;
					NotifyPropertyChanged("strRegisterValue");
				}
			}
		}

		private int nRegisterRail2Value;
		public int RegisterRail2Value {
			get {
				return nRegisterRail2Value;
			}

			set {
				if (value != nRegisterRail2Value) {
					nRegisterRail2Value = value;
					NotifyPropertyChanged("RegisterRail2Value");
				}
			}
		}

		/// <summary>
		/// The selection indices all start at 0 and are not range-checked here, so any int,
		/// including -1, is stored and announced.
		/// </summary>
		private int nSelectedIndex;
		public int SelectedIndex {
			get {
				return nSelectedIndex;
			}

			set {
				if (value != nSelectedIndex) {
					nSelectedIndex = value;
					NotifyPropertyChanged("SelectedIndex");
				}
			}
		}

		private int nexSelectedIndex;
		public int exSelectedIndex {
			get {
				return nexSelectedIndex;
			}

			set {
				if (value != nexSelectedIndex) {
					nexSelectedIndex = value;
					NotifyPropertyChanged("exSelectedIndex");
				}
			}
		}

		private int nSelectedIndexEx;
		public int SelectedIndexEx {
			get {
				return nSelectedIndexEx;
			}

			set {
				if (value != nSelectedIndexEx) {
					nSelectedIndexEx = value;
					NotifyPropertyChanged("SelectedIndexEx");
				}
			}
		}

		private int nESelectedIndexEx;
		public int SelectedIndexNEx {
			get {
				return nESelectedIndexEx;
			}

			set {
				if (value != nESelectedIndexEx) {
					nESelectedIndexEx = value;
					NotifyPropertyChanged("SelectedIndexNEx");
				}
			}
		}

		/// <summary>
		/// The field names differ from the property names (CtrlMode and PSMode against EXRail and
		/// NEXRail). The string passed to NotifyPropertyChanged is the property name, which is what
		/// bindings listen for.
		/// </summary>
		private int nSelectedIndexCtrlMode1;
		public int SelectedIndexEXRail1 {
			get {
				return nSelectedIndexCtrlMode1;
			}

			set {
				if (value != nSelectedIndexCtrlMode1) {
					nSelectedIndexCtrlMode1 = value;
					NotifyPropertyChanged("SelectedIndexEXRail1");
				}
			}
		}

		private int nSelectedIndexCtrlMode2;
		public int SelectedIndexEXRail2 {
			get {
				return nSelectedIndexCtrlMode2;
			}

			set {
				if (value != nSelectedIndexCtrlMode2) {
					nSelectedIndexCtrlMode2 = value;
					NotifyPropertyChanged("SelectedIndexEXRail2");
				}
			}
		}

		private int nSelectedIndexPSMode1;
		public int SelectedIndexNEXRail1 {
			get {
				return nSelectedIndexPSMode1;
			}

			set {
				if (value != nSelectedIndexPSMode1) {
					nSelectedIndexPSMode1 = value;
					NotifyPropertyChanged("SelectedIndexNEXRail1");
				}
			}
		}

		private int nSelectedIndexPSMode2;
		public int SelectedIndexNEXRail2 {
			get {
				return nSelectedIndexPSMode2;
			}

			set {
				if (value != nSelectedIndexPSMode2) {
					nSelectedIndexPSMode2 = value;
					NotifyPropertyChanged("SelectedIndexNEXRail2");
				}
			}
		}

		/// <summary>
		/// The text fields start null, so the first assignment of an empty string counts as a
		/// change and raises a notification, while assigning null again does not.
		/// </summary>
		private string text;
		public string strText {
			get {
				return text;
			}

			set {
				if (value != text) {
					text = value;
					NotifyPropertyChanged("strText");
				}
			}
		}

		private string text1;
		public string strText1 {
			get {
				return text1;
			}

			set {
				if (value != text1) {
					text1 = value;
					NotifyPropertyChanged("strText1");
				}
			}
		}

		private string text2;
		public string strText2 {
			get {
				return text2;
			}

			set {
				if (value != text2) {
					text2 = value;
					NotifyPropertyChanged("strText2");
				}
			}
		}

		private string text3;
		public string strText3 {
			get {
				return text3;
			}

			set {
				if (value != text3) {
					text3 = value;
					NotifyPropertyChanged("strText3");
				}
			}
		}

		private string text4;
		public string strText4 {
			get {
				return text4;
			}

			set {
				if (value != text4) {
					text4 = value;
					NotifyPropertyChanged("strText4");
				}
			}
		}

		private string textex;
		public string strTextEx {
			get {
				return textex;
			}

			set {
				if (value != textex) {
					textex = value;
					NotifyPropertyChanged("strTextEx");
				}
			}
		}

		private string textex2;
		public string strTextEx2 {
			get {
				return textex2;
			}

			set {
				if (value != textex2) {
					textex2 = value;
					NotifyPropertyChanged("strTextEx2");
				}
			}
		}

		private string textRail2;
		public string strTextRail2 {
			get {
				return textRail2;
			}

			set {
				if (value != textRail2) {
					textRail2 = value;
					NotifyPropertyChanged("strTextRail2");
				}
			}
		}

		private bool bReverseChecked;
		public bool IsReverseChecked {
			get {
				return bReverseChecked;
			}

			set {
				if (value != bReverseChecked) {
					bReverseChecked = value;
					NotifyPropertyChanged("IsReverseChecked");
				}
			}
		}

		/// <summary>
		/// IsChecked is the only flag that starts true; IsReverseChecked and IsRail2NotRead start
		/// false.
		/// </summary>
		private bool bChecked = true;
		public bool IsChecked {
			get {
				return bChecked;
			}

			set {
				if (value != bChecked) {
					bChecked = value;
					NotifyPropertyChanged("IsChecked");
				}
			}
		}

		/// <summary>
		/// Like the other flags, changing this value raises its own notification only; no other
		/// property changes with it.
		/// </summary>
		private bool bRail2NotRead;
		public bool IsRail2NotRead {
			get {
				return bRail2NotRead;
			}

			set {
				if (value != bRail2NotRead) {
					bRail2NotRead = value;
					NotifyPropertyChanged("IsRail2NotRead");
				}
			}
		}
	}
}
