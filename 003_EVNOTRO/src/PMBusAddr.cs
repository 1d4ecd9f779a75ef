/*
 * Holds the bindable state of one bus address entry: enable and selection flags, the numeric
 * address with its broadcast flag, display strings for the address and its devices, three byte
 * identifiers and a message. Every property setter stores the value and raises PropertyChanged
 * with the property's own name only when the value differs, so assigning the same value again
 * causes no UI refresh. The Addr setter is the only place where fields depend on each other: it
 * derives IsBroadcast from the new address.
 */
using System.Windows;
using System.Windows.Media.Animation;
using System.ComponentModel;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Security.Principal;

namespace EVNOTRO {
	public class PMBusAddr : INotifyPropertyChanged {

		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Auto-property with no change notification, so bindings on ByteCount are not refreshed
		/// when it is assigned.
		/// </summary>
		public int ByteCount { get; set; }

		/// <summary>
		/// Raises PropertyChanged for the given name when at least one handler is attached and does
		/// nothing otherwise. The name is a literal, so it must be updated whenever a property is
		/// renamed.
		/// </summary>
		private void NotifyPropertyChanged(string info) {
			if (PropertyChanged != null) {
				PropertyChanged(this, new PropertyChangedEventArgs(info));
			}
		}

		private bool bEn;
		public bool bEnabled {
			get {
				return bEn;
			}

			set {
				if (value != bEn) {
					bEn = value;
					NotifyPropertyChanged("bEnabled");
				}
			}
		}

		private bool barEn;
		public bool barBackgroundEnabled {
			get {
				return barEn;
			}

			set {
				if (value != barEn) {
					barEn = value;
					NotifyPropertyChanged("barBackgroundEnabled");
				}
			}
		}

		private bool barSelected;
		public bool barIsSelected {
			get {
				return barSelected;
			}

			set {
				if (value != barSelected) {
					barSelected = value;
					NotifyPropertyChanged("barIsSelected");
				}
			}
		}

		/// <summary>
		/// Starts true to match the initial Addr of 0, which the Addr setter treats as broadcast.
		/// </summary>
		private bool bBroadcast = true;

		public bool IsBroadcast {
			get {
				return bBroadcast;
			}

			set {
				if (value != bBroadcast) {
					bBroadcast = value;
					NotifyPropertyChanged("IsBroadcast");
				}
			}
		}

		private uint nAddr;

		public uint Addr {
			get {
				return nAddr;
			}

			set {
				if (value != nAddr) {
					// Address 0 sets broadcast and any other value clears it. IsBroadcast is
					// updated first, so its notification fires while Addr still returns the old
					// value: changing Addr from 0x20 to 0 raises IsBroadcast, then Addr. Assigning
					// the current address does nothing, so an IsBroadcast set directly stays out
					// of step with Addr until the address changes.
					if (value == 0) {
						IsBroadcast = true;
					} else {
						IsBroadcast = false;
					}
					nAddr = value;
					NotifyPropertyChanged("Addr");
				}
			}
		}

		private string strAddrName = string.Empty;
		public string strAddr {
			get {
				return strAddrName;
			}

			set {
				if (value != strAddrName) {
					strAddrName = value;
					NotifyPropertyChanged("strAddr");
				}
			}
		}


		private string strAddrDeviceName = string.Empty;
		public string strAddrDevice {
			get {
				return strAddrDeviceName;
			}

			set {
				if (value != strAddrDeviceName) {
					strAddrDeviceName = value;
					NotifyPropertyChanged("strAddrDevice");
				}
			}
		}

		private string strDeviceName = string.Empty;

		private string strCpuDeviceName = string.Empty;
		public string strCpuDevice {
			get {
				return strCpuDeviceName;
			}

			set {
				if (value != strCpuDeviceName) {
					strCpuDeviceName = value;
					NotifyPropertyChanged("strCpuDevice");
				}
			}
		}

		private string strddrDeviceName = string.Empty;
		public string strddrDevice {
			get {
				return strddrDeviceName;
			}

			set {
				if (value != strddrDeviceName) {
					strddrDeviceName = value;
					NotifyPropertyChanged("strddrDevice");
				}
			}
		}

		private string strzoDeviceName = string.Empty;
		public string strzoDevice {
			get {
				return strzoDeviceName;
			}

			set {
				if (value != strzoDeviceName) {
					strzoDeviceName = value;
					NotifyPropertyChanged("strzoDevice");
				}
			}
		}

		public string strDevice {
			get {
				return strDeviceName;
			}

			set {
				if (value != strDeviceName) {
					strDeviceName = value;
					NotifyPropertyChanged("strDevice");
				}
			}
		}

		//Product ID
		private byte bProductID;

		public byte ProductID {
			get {
				return bProductID;
			}

			set {
				if (value != bProductID) {
					bProductID = value;
					NotifyPropertyChanged("ProductID");
				}
			}
		}

		//Vendor ID
		private byte bVendorID;

		public byte VendorID {
			get {
				return bVendorID;
			}

			set {
				if (value != bVendorID) {
					bVendorID = value;
					NotifyPropertyChanged("VendorID");
				}
			}
		}

		//SvidAddr
		private byte bSvidAddr;

		public byte SvidAddr {
			get {
				return bSvidAddr;
			}

			set {
				if (value != bSvidAddr) {
					bSvidAddr = value;
					NotifyPropertyChanged("SvidAddr");
				}
			}
		}

		//last value
		public uint nOldAddr;

		/// <summary>
		/// Like nOldAddr above, a plain public field: assigning it raises no PropertyChanged.
		/// </summary>
		public bool bEnabledBuf;

	//Text message
		private string sMessage;

		/// <summary>
		/// sMessage starts null, unlike the other strings here, which start empty. The first
		/// assignment of an empty string therefore still counts as a change.
		/// </summary>
		public string strMessage {
			get {
				return sMessage;
			}

			set {
				if (value != sMessage) {
					sMessage = value;
					NotifyPropertyChanged("strMessage");
				}
			}
		}
	}
}
