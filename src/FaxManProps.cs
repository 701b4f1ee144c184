/*
 * Presents four fax settings (banner, resolution, dial prefix and station id) as one editable
 * object whose properties read and write static members of FaxManParams, with attributes that
 * group and describe them for tools that read them, such as a PropertyGrid.
 */
using System.ComponentModel;
using System.Windows.Forms;
using GalraNo.Faxing.FaxInterface;

namespace GalraNo.Faxing.FaxSvcManager
{
	[DefaultProperty("FaxManProps")]	
	class FaxManProps
	{
		[Category("General")]				
		[Description("Fax banner.")]		
		public string FaxBanner
		{
			get{return FaxManParams.FaxBanner;}
			set{FaxManParams.FaxBanner = value;}
		}


		[Category("General")]				
		[Description("Fax resolution.")]		
		public DataTech.FaxManNet.FaxResolution FaxResolution
		{
			get{return FaxManParams.FaxResolution;}
			set{FaxManParams.FaxResolution = value;}
		}
		
		[Category("General")]				
		[Description("Dial Prefix.")]		
		public string DialPrefix
		{
			get{return FaxManParams.DialPrefix;}
			set{FaxManParams.DialPrefix = value;}
		}
		
		[Category("General")]				
		[Description("Station Id.")]		
		public string StationId
		{
			get{return FaxManParams.StationId;}
			set{FaxManParams.StationId = value;}
		}

		/// <summary>
		/// Holds no state itself, so every instance edits the same FaxManParams values.
		/// </summary>
		public FaxManProps()
		{

		}
	}
}
