/*
 * Exposes fax provider settings as instance properties whose Description and Category attributes
 * supply the help text and grouping that a Windows Forms PropertyGrid displays. Each property only
 * forwards its get and set to a member reached through the ProtusParams or RightFaxParams type
 * name, so these classes hold no state of their own. Every instance therefore reads and writes the
 * same shared values, and an edit through one object is seen by all others.
 */
namespace GalraNo.Faxing.FaxSvcManager
{
    using System.Xml.Schema;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.ServiceProcess;
    using System.Security.Principal;

    using GalraNo.Faxing.FaxInterface;


    [DefaultProperty("ProtusProps")]
    public class ProtusProps
    {
        /// <summary>
        /// Nothing to initialize, since all values live in ProtusParams, so a new instance shows
        /// whatever was last stored there.
        /// </summary>
        public ProtusProps()
        {

        }

        [Description("MyFax account ID (a whole number).")]
        [Category("General")]
        public int AccountID
        {
            get { return ProtusParams.UsrId; }
            // Stored as given, with no range or sign check at this level.
            set { ProtusParams.UsrId = value; }
        }

        [Category("General"), Description("MyFax login password.")]
        public string LoginPassword
        {
            get { return ProtusParams.UsrPwd; }
            set { ProtusParams.UsrPwd = value; }
        }
    }

    [DefaultProperty("RightFaxProps")]
    public class RightFaxProps
    {
        /// <summary>
        /// Empty for the same reason as in ProtusProps: every property below forwards to
        /// RightFaxParams.
        /// </summary>
        public RightFaxProps()
        {

        }

        [Description("Name of computer where RightFax Enterprise software is installed."), Category("General")]
        public string ServerName
        {
            get { return RightFaxParams.ServerName; }
            set { RightFaxParams.ServerName = value; }
        }

        [Category("General"),Description("Use NT Authentication")]
        public bool NTAuthentication
        {
            get { return RightFaxParams.NTAuthentication; }
            set { RightFaxParams.NTAuthentication = value; }
        }                
        
        [Description("Authorization User ID"), Category("General")]
        public string AuthorizationUserID
        {
            get { return RightFaxParams.AuthorizationUserID; }
            set { RightFaxParams.AuthorizationUserID = value; }
        }

        [Category("General"), Description("Authorization User Password")]
        public string AuthorizationUserPassword
        {
            get { return RightFaxParams.AuthorizationUserPassword; }
            // The password goes straight into the shared RightFaxParams member, with no
            // transformation in this class.
            set { RightFaxParams.AuthorizationUserPassword = value; }
        }

        [Category("General"), Description("Use Same Authentication For All Queues: If set to false user Id and password can be set for each individual fax queue when setting working folders")]
        public bool UseSameAuthenticationForAllQueues
        {
            get { return RightFaxParams.UseSameAuthenticationForAllQueues; }
            set { RightFaxParams.UseSameAuthenticationForAllQueues = value; }
        }

    }

}
