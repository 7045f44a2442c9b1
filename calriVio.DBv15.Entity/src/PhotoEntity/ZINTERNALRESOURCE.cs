/*
 * Holds one internal-resource row. It records size, data-store class and key, local and remote
 * availability, orientation, unoriented dimensions, cloud download and prune dates, and integer
 * columns named for an asset, a file-system bookmark and a file-system volume. All columns except
 * Z_PK are nullable, and ZDATASTOREKEYDATA stays an unparsed byte array.
 */
namespace calriVio.DBv15.Entity.PhotoEntity
{
    public class ZINTERNALRESOURCE  
    {
        public ZINTERNALRESOURCE ()
        {
        }
	
        public int Z_PK {get;set;}
        public int? Z_ENT {get;set;}
        public int? Z_OPT {get;set;}
        public int? ZCLOUDDELETESTATE {get;set;}
        public int? ZCLOUDLOCALSTATE {get;set;}
        public int? ZCLOUDPREFETCHCOUNT {get;set;}
        public int? ZCLOUDSOURCETYPE {get;set;}
        /// <summary>
        /// ZDATALENGTH is int?, whose range ends at 2,147,483,647, so it can hold lengths only up
        /// to that value.
        /// </summary>
        public int? ZDATALENGTH {get;set;}
        public int? ZDATASTORECLASSID {get;set;}
        public int? ZDATASTORESUBTYPE {get;set;}
        public int? ZFILEID {get;set;}
        public int? ZLOCALAVAILABILITY {get;set;}
        public int? ZLOCALAVAILABILITYTARGET {get;set;}
        public int? ZORIENTATION {get;set;}
        public int? ZPTPTRASHEDSTATE {get;set;}
        public int? ZQUALITYSORTVALUE {get;set;}
        public int? ZRECIPEID {get;set;}
        public int? ZREMOTEAVAILABILITY {get;set;}
        public int? ZREMOTEAVAILABILITYTARGET {get;set;}
        public int? ZRESOURCETYPE {get;set;}
        public int? ZSIDECARINDEX {get;set;}
        public int? ZTRASHEDSTATE {get;set;}
        /// <summary>
        /// Width and height are separate nullable integers stored next to ZORIENTATION, and this
        /// class does not combine them.
        /// </summary>
        public int? ZUNORIENTEDHEIGHT {get;set;}
        public int? ZUNORIENTEDWIDTH {get;set;}
        public int? ZUTICONFORMANCEHINT {get;set;}
        public int? ZVERSION {get;set;}
        public int? ZASSET {get;set;}
        public int? ZFILESYSTEMBOOKMARK {get;set;}
        public int? ZFILESYSTEMVOLUME {get;set;}
        public int? ZTRANSIENTCLOUDMASTER {get;set;}
        public double? ZCLOUDLASTONDEMANDDOWNLOADDATE {get;set;}
        public double? ZCLOUDLASTPREFETCHDATE {get;set;}
        public double? ZCLOUDMASTERDATECREATED {get;set;}
        public double? ZCLOUDPRUNEDAT {get;set;}
        public double? ZTRASHEDDATE {get;set;}
        public string ZCLOUDDELETEASSETUUIDWITHRESOURCETYPE {get;set;}
        public string ZCODECFOURCHARCODENAME {get;set;}
        public string ZCOMPACTUTI {get;set;}
        public string ZFINGERPRINT {get;set;}
        public byte [] ZDATASTOREKEYDATA {get;set;}

    }
}
