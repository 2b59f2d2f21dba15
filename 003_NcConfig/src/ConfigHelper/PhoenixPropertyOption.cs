using System;

namespace NcConfig.ConfigHelper
{
    /// <summary>
    /// Metadata option, auto generate these property
    /// </summary>
    public class PhoenixPropertyOption : IPhoenixMetaData
    {

        /// <summary>
        /// Property Name
        /// </summary>
        public string Name { get; set; } = string.Empty;

        /// <summary>
        /// Property Description
        /// </summary>
        public string Description { get; set; } = string.Empty;

        /// <summary>
        /// Property Unit
        /// </summary>
        public string Unit { get; set; } = string.Empty;

        /// <summary>
        /// Option Tag
        /// </summary>
        public string Tag { get; set; } = string.Empty;

        /// <summary>
        /// Data Precision
        /// </summary>
        public int Precision { get; set; } = 3;

        /// <summary>
        /// privilege
        /// </summary>
        public string Privilege { get; set; } = string.Empty;

        /// <summary>
        /// Checkstring for property
        /// </summary>
        public string CheckStr { get; set; } = string.Empty;
     
       
        #region IMetaDataValue

        /// <summary>
        /// Unique ID
        /// </summary>
        public int? ID { get; set; }

        /// <summary>
        /// Parameter Mode
        /// </summary>
        public PhoenixPropertyMode Mode { get; set; }

        /// <summary>
        /// Effect time
        /// </summary>
        public EffectTime EffectTime { get; set; }

        /// <summary>
        /// Copy from newMeta
        /// </summary>
        /// <param name="newMeta">source</param>
        public void CopyFrom(IPhoenixMetaData newMeta)
        {
            // Copies every metadata field, ID included, so the target ends up indistinguishable
            // from the source; a null newMeta throws before any field changes.
            Precision = newMeta.Precision;
            Mode = newMeta.Mode;
            EffectTime = newMeta.EffectTime;
            Description = newMeta.Description;
            Name = newMeta.Name;
            CheckStr = newMeta.CheckStr;
            ID = newMeta.ID;
            Privilege = newMeta.Privilege;
            Tag = newMeta.Tag;
            Unit = newMeta.Unit;
        }

        #endregion

        /// <summary>
        /// Buile PhoenixMetaData
        /// </summary>
        /// <param name="builder"></param>
        /// <returns></returns>
        public static PhoenixPropertyOption Build(Action<PhoenixPropertyOption> builder)
        {
            // Defaults apply first (empty strings, Precision 3), so the builder only needs to set
            // what differs.
            var meta = new PhoenixPropertyOption();
            // A null builder is allowed and yields an all-default option.
            builder?.Invoke(meta);
            return meta;
        }

        /// <summary>
        /// Build new PhoenixPropertyOption
        /// </summary>
        /// <returns></returns>
        public static PhoenixPropertyOption Build() => new PhoenixPropertyOption();
    }
}
