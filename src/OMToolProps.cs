/*
 * Exposes OMTool fax server settings for editing, with each property reading and writing static
 * members of OMToolParams instead of holding its own fields. The Description and Category
 * attributes supply the text and grouping a property grid shows. Because storage is shared, every
 * instance sees the same values, and each set takes effect at once with no validation here.
 */
using System.ComponentModel;
using System.Windows.Forms.Design;
using GalraNo.Faxing.FaxInterface;

namespace GalraNo.Faxing.FaxSvcManager
{
    [DefaultProperty("OMToolProps")]
    public class OMToolProps
    {
        /// <summary>
        /// Holds no state, so any number of instances edit the same underlying settings.
        /// </summary>
        public OMToolProps()
        {
            
        }

        [Description("Name of computer where OMTool Fax Server software is installed."),
        Category("General")]
        public string ServerName
        {
            get { return OMToolParams.ServerName; }
            // Null or empty values pass straight through to OMToolParams unchanged.
            set { OMToolParams.ServerName = value; }
        }

        [Description("Authorization User ID"),
        Category("General")]
        public string AuthorizationUserID
        {
            get { return OMToolParams.AuthorizationUserID; }
            set { OMToolParams.AuthorizationUserID = value; }
        }

        [Category("General"),
        Description("Authorization User Password")]
        public string AuthorizationUserPassword
        {
            get { return OMToolParams.AuthorizationUserPassword; }
            set { OMToolParams.AuthorizationUserPassword = value; }
        }

        [Description("Use Same Authentication For All Queues: If set to false user Id and password can be set for each individual fax queue when setting working folders"),
         Category("General")]
        public bool UseSameAuthenticationForAllQueues
        {
            get { return OMToolParams.UseSameAuthenticationForAllQueues; }
            set { OMToolParams.UseSameAuthenticationForAllQueues = value; }
        }
    }
}
