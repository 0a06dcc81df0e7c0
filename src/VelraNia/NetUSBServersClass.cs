/*
 * Holds one zero-client station's scanned properties and turns them into table rows. DeviceObject
 * is a settable property bag. Reading Item_AllScanCell or Item_AllAssignmentCell builds a fresh
 * Cell array from the current field values, and the name and connection cells carry status images
 * taken from VelraNiaTopLevel's shared images. Cell positions in those arrays follow the
 * two CELL_ID enums, which callers use as column indexes. HostPCObject pairs a host name with a
 * hot-key number.
 */
using System;
using System.Drawing;


using System.Drawing.Drawing2D;

using System.Windows.Forms;

using ObjectTable.Models;
using ObjectTable;


/////////////////////////////////////////////////////////////////////////
namespace VelraNia
{
    //======================================================================      

    public class DeviceObject
    {
        /// <summary>
        /// Shown as the first cell of each row, passed as the second Cell argument rather than as
        /// text.
        /// </summary>
        private Boolean m_bSelected;
        private String m_sName;
        private String m_sIP;
        private String m_sMAC;
        private String m_sSubnet;
        private UInt32 m_unUseDHCP;


        private UInt32 m_nDevice_PortNum;
        private UInt32 m_unServer_Status;
        /// <summary>
        /// Read by GetConnectionImage: 1 or 2 shows the connected image, and every other value
        /// shows the not-connected one.
        /// </summary>
        private UInt32 m_unDevice_Status;
        /// <summary>
        /// Emitted as cell 14 and not used in choosing any image.
        /// </summary>
        private UInt32 m_unSame_segment;
        private String m_sAssignment;
        private String m_sConnection;
        private String m_sModel;
        private String m_sFWVersion;
        /// <summary>
        /// Numeric forms of the IP, MAC and subnet strings. Both forms are emitted as separate
        /// cells, and the setters store each one independently without keeping them in step.
        /// </summary>
        private UInt32 m_unIP;
        private UInt64 m_unMAC;
        private UInt32 m_unSubnet;
        private String m_sOwnername;
        /// <summary>
        /// Owner name and password are held here but left out of both cell arrays.
        /// </summary>
        private String m_sPassword;
        private String m_sLocation;

        /// <summary>
        /// Caches for the last built arrays. The getters overwrite them on every read, so a value
        /// assigned through a setter is replaced by the next get.
        /// </summary>
        private Cell[] m_objScanCell;
        private Cell[] m_objAssignmentCell;
        /// <summary>
        /// Board type, the firmware-update flag and the two Unicode flags travel as numeric cells
        /// 17 to 20, so code reading a row can get them back by enum index.
        /// </summary>
        private UInt32 m_unBoardType;
        private UInt32 m_unInUpdatingFW;

        private UInt32 m_unNameUseUnicode;
        private UInt32 m_unLocationUnicode;

        /// <summary>
        /// Station ID and user name are not placed in either cell array, so they never appear in
        /// rows built here.
        /// </summary>
        private String m_sStationID;
        private String m_sUserName;
        private int m_nDeivceConnection_status;
        


        /// <summary>
        /// Setters store values without checks, so null strings and any UInt32 value pass straight
        /// through to the cells.
        /// </summary>
        public Boolean Item_Selected
		{
			set
			{
                m_bSelected = value;
			}

			get
            {
                return m_bSelected;
            }
        }

        public String Item_Name
        {
            set
            {
                m_sName = value;
            }

            get
            {
                return m_sName;
            }
        }

        public String Item_IP
        {
            set
            {
                m_sIP = value;
            }

            get
            {
                return m_sIP;
            }
        }

        public String Item_MAC
        {
            set
            {
                m_sMAC = value;
            }

            get
            {
                return m_sMAC;
            }
        }

        public String Item_Subnet
        {
            set
            {
                m_sSubnet = value;
            }

            get
            {
                return m_sSubnet;
            }
        }

        public UInt32 Item_UseDHCP
        {
            set
            {
                m_unUseDHCP = value;

            }

            get
            {
                return m_unUseDHCP;
            }
        }

        public UInt32 Item_Device_PortNum
        {
            set
            {
                m_nDevice_PortNum = value;

            }

            get
            {
                return m_nDevice_PortNum;
            }
        }


        public UInt32 Item_Server_Status
        {
            set
            {
                m_unServer_Status = value;

            }

            get
            {
                return m_unServer_Status;
            }
        }

        public UInt32 Item_Device_Status
        {
            set
            {
                m_unDevice_Status = value;

            }

            get
            {
                return m_unDevice_Status;
            }
        }

        public UInt32 Item_Same_segment
        {
            set
            {
                m_unSame_segment = value;

            }

            get
            {
                return m_unSame_segment;
            }
        }


        public String Item_Assignment
        {
            set
            {
                m_sAssignment = value;
            }

            get
            {
                return m_sAssignment;
            }
        }

        public String Item_Connection
        {
            set
            {
                m_sConnection = value;

            }

            get
            {
                return m_sConnection;
            }
        }

        public String Item_Model
        {
            set
            {
                m_sModel = value;
            }

            get
            {
                return m_sModel;
            }
        }

        public String Item_FWVersion
        {
            set
            {
                m_sFWVersion = value;
            }

            get
            {
                return m_sFWVersion;
            }
        }

        public UInt32 Item_unIP
        {
            set
            {
                m_unIP = value;

            }

            get
            {
                return m_unIP;
            }
        }

	    public UInt64 Item_unMAC
        {
            set
            {
                m_unMAC = value;

            }

            get
            {
                return m_unMAC;
            }
        }

        public UInt32 Item_unSubnet
        {
            set
            {
                m_unSubnet = value;

            }

            get
            {
                return m_unSubnet;
            }
        }

        public String Item_Ownername
        {
            set
            {
                m_sOwnername = value;
            }

            get
            {
                return m_sOwnername;
            }
        }

        public String Item_Password
        {
            set
            {
                m_sPassword = value;
            }

            get
            {
                return m_sPassword;
            }
        }

        public String Item_Location
        {
            set
            {
                m_sLocation = value;
            }

            get
            {
                return m_sLocation;
            }
        }

        public UInt32 Item_Board_Type
        {
            set
            {
                m_unBoardType = value;            
            }

            get
            {
                return m_unBoardType;
            }
        }

        public UInt32 Item_InUpdatingFW
        {
            set
            {
                m_unInUpdatingFW = value;            
            }

            get
            {
                return m_unInUpdatingFW;
            }
        }

        public UInt32 Item_NameUseUnicode
        {
            set
            {
                m_unNameUseUnicode = value;            
            }

            get
            {
                return m_unNameUseUnicode;
            }
        }

        public UInt32 Item_LocationUnicode
        {
            set
            {
                m_unLocationUnicode = value;            
            }

            get
            {
                return m_unLocationUnicode;
            }
        }

        public String Item_StationID
        {
            set
            {
                m_sStationID = value;
            }

            get
            {
                return m_sStationID;
            }
        }

        public String Item_UserName
        {
            set
            {
                m_sUserName = value;
            }

            get
            {
                return m_sUserName;
            }
        }

        /// <summary>
        /// An int, unlike the other status fields, and emitted as the last cell.
        /// </summary>
        public int Item_DeivceConnection_status
        {
            set
            {
                m_nDeivceConnection_status = value;
            }

            get
            {
                return m_nDeivceConnection_status;
            }
        }



        /// <summary>
        /// Each read rebuilds the array from the current field values. Callers therefore see edits
        /// made since the previous read but get a new array each time, and a value set here lasts
        /// only until that next read.
        /// </summary>
        public Cell[]  Item_AllScanCell
        {
            set
            {
                m_objScanCell = value;
            }
            get
            {
                m_objScanCell = NetUSBServersToScanListCellArray();
                return m_objScanCell;
            }
        }

        /// <summary>
        /// Same rebuild-on-read rule as Item_AllScanCell, using the assignment builder.
        /// </summary>
        public Cell[] Item_AllAssignmentCell
        {
            set
            {
                m_objAssignmentCell = value;
            }

            get
            {
                m_objAssignmentCell = NetUSBServersToAssignmentListCellArray();
                return m_objAssignmentCell;
            }
        }

        

        /// <summary>
        /// Builds 22 cells in CELL_ID_SCAN_ENUM order: selection, then the display strings, then
        /// the numeric and flag fields, ending with the connection status at index 21. Reordering
        /// either the array or the enum breaks lookups by enum value.
        /// </summary>
        private Cell[] NetUSBServersToScanListCellArray()
        {
            
            // Only the name and connection cells carry an image, and the name cell always gets the
            // server image.
            Cell[] AllCell = new Cell[]
			{
				new Cell( null , m_bSelected),

                
                new Cell(this.m_sName, GetAssignmentImage()),
                new Cell(this.m_sConnection, GetConnectionImage()),

				new Cell(this.m_sAssignment),
				new Cell(this.m_sLocation),
                new Cell(this.m_sMAC),
                new Cell(this.m_sIP),
                new Cell(this.m_sModel),
                new Cell(this.m_sFWVersion),

                

                new Cell(this.m_unMAC),
                new Cell(this.m_unIP),
                new Cell(this.m_unSubnet),
                new Cell(this.m_unUseDHCP),
                new Cell(this.m_nDevice_PortNum),
                new Cell(this.m_unSame_segment),
                new Cell(this.m_unDevice_Status),
                new Cell(this.m_unServer_Status),

                new Cell(this.m_unBoardType),
                new Cell(this.m_unInUpdatingFW),

                new Cell(this.m_unNameUseUnicode),
                new Cell(this.m_unLocationUnicode),

                new Cell(this.m_nDeivceConnection_status)
			};

            return AllCell;
        }



        /// <summary>
        /// Builds the same 22 cells in the same order as the scan array, matched to
        /// CELL_ID_ASSIGNMENT_ENUM. The two lists stay interchangeable only while both builders and
        /// both enums are edited together.
        /// </summary>
        private Cell[] NetUSBServersToAssignmentListCellArray()
        {
            
            Cell[] AllCell = new Cell[]
			{
				new Cell( null , m_bSelected),

                
                new Cell(this.m_sName, GetAssignmentImage()),
                new Cell(this.m_sConnection, GetConnectionImage()),

				new Cell(this.m_sAssignment),
				new Cell(this.m_sLocation),

                new Cell(this.m_sMAC),
                new Cell(this.m_sIP),
                new Cell(this.m_sModel),
                new Cell(this.m_sFWVersion),

                
                new Cell(this.m_unMAC),
                new Cell(this.m_unIP),
                new Cell(this.m_unSubnet),
                new Cell(this.m_unUseDHCP),
                new Cell(this.m_nDevice_PortNum),
                new Cell(this.m_unSame_segment),
                new Cell(this.m_unDevice_Status),
                new Cell(this.m_unServer_Status),
                
                new Cell(this.m_unBoardType),
                new Cell(this.m_unInUpdatingFW),

                new Cell(this.m_unNameUseUnicode),
                new Cell(this.m_unLocationUnicode),

                new Cell(this.m_nDeivceConnection_status)

			};

            return AllCell;
        }

      

        /// <summary>
        /// The processing image takes priority when the connection text equals
        /// PreDefine.STR_PROCESSING, so a station with device status 2 that is mid-operation still
        /// shows processing. Otherwise status 1 or 2 gives connected, and 0 or 3 gives not
        /// connected.
        /// </summary>
        private Image GetConnectionImage()
        {
            if (string.Compare(m_sConnection, PreDefine.STR_PROCESSING) == 0)
            {
                return VelraNiaTopLevel.PROCESSING;
            }
            else if ( (m_unDevice_Status == 2) || (m_unDevice_Status  == 1) )
            {
                return VelraNiaTopLevel.CONNECTED;
            }
            else 
            {
                return VelraNiaTopLevel.NOTCONNECTED;
            }
        }

        /// <summary>
        /// Always the server image, whatever the assignment text.
        /// </summary>
        private Image GetAssignmentImage()
        {
            return VelraNiaTopLevel.SERVER;
        }

        private Image GetUserImage()
        {
            if (string.IsNullOrEmpty(m_sUserName)) 
            {
                return null;
            }
            else
            {
                return VelraNiaTopLevel.USER;
            }
        }


        /// <summary>
        /// Column indexes into the assignment cell array, counting up from 0.
        /// ID_DEVICE_CONNECTION_STATUS is 21, the last of 22 cells.
        /// </summary>
        public enum CELL_ID_ASSIGNMENT_ENUM
        {
            /// <summary>
            /// Must stay 0 because the selection cell is the first array element.
            /// </summary>
            ID_SELECTED = 0,
            ID_NAME ,                
            ID_CONNECTION ,
            ID_ASSIGNMENT ,
            ID_LOCATION,
            ID_MAC,
            ID_IP,
            ID_MODEL,
            ID_FW,
            ID_UNMAC,
            ID_UNIP,
            ID_UNSUBNET,
            ID_USEDHCP,
            ID_DEVICE_PORTNUM,
            ID_SAME_SEGMENT,
            ID_DEVICE_STATUS,
            ID_SERVER_STATUS,
            ID_BOARD_TYPE,
            
            ID_IN_UPDATING_FW,
            
            ID_NAME_USE_UNICODE,
            ID_LOCATION_USE_UNICODE,

            ID_DEVICE_CONNECTION_STATUS,

        }


        /// <summary>
        /// Same values as the assignment enum, used to index the scan cell array. For example ID_FW
        /// is 8 and ID_UNMAC is 9.
        /// </summary>
        public enum CELL_ID_SCAN_ENUM
        {
            ID_SELECTED = 0,
            ID_NAME ,                
            ID_CONNECTION ,
            ID_ASSIGNMENT ,
            ID_LOCATION,
            ID_MAC,
            ID_IP,
            ID_MODEL,

            ID_FW,

            ID_UNMAC,
            ID_UNIP,
            ID_UNSUBNET,
            ID_USEDHCP,
            ID_DEVICE_PORTNUM,
            ID_SAME_SEGMENT,
            ID_DEVICE_STATUS,
            ID_SERVER_STATUS,
            ID_BOARD_TYPE,
            ID_IN_UPDATING_FW,
            
            ID_NAME_USE_UNICODE,
            ID_LOCATION_USE_UNICODE,

            ID_DEVICE_CONNECTION_STATUS,

        }

    }

    //======================================================================      
    public class HostPCObject
    {
        public String Host_Name { get; set; }
        public int HotKey { get; set; }    

    }
    

}
