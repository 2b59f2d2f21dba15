/*
 * Describes a parameter entry by path, main number and a common flag, plus a Sync flag that
 * defaults to true.
 */
namespace Machine
{
    public class ParamEntity
    {
        public string Path
        { get; set; }
        public string MainNo
        { get; set; }
        public bool IsCommon
        { get; set; }
        
        private bool? sync = true;
        public bool Sync
        {
            // The field starts as true and the getter maps null to true, so Sync reads true unless
            // it is set to false.
            get { return this.sync ?? true; }
            set { this.sync = value; }
        }

        public ParamEntity() { }
        public ParamEntity(string path, string mainNo, bool IsCommon = false)
        {
            this.Path = path;
            this.MainNo = mainNo;
            this.IsCommon = IsCommon;
        }
        public ParamEntity(ParamEntity param)
        {
            this.Path = param.Path;
            this.MainNo = param.MainNo;
            this.IsCommon = param.IsCommon;
            this.Sync = param.Sync;
        }
    }
}
