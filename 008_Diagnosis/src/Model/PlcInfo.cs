/*
 * Wraps a runtime-typed PLC variable object so a view can bind to its path, access flags, current
 * and threshold values and level. Every property reads the wrapped object by member name on each
 * get, and Update raises change notifications so bindings re-read the value-like properties.
 */
using Bravevia.Phoenix.Framework;
using System.Text;
namespace Diagnosis.Model
{
    public class PlcInfo : BaseModel
    {
        /// <summary>
        /// Members are resolved by name at runtime, so a member missing from this object throws
        /// only when the matching property is read.
        /// </summary>
        private dynamic target;

        public PlcInfo(dynamic target)
        {
            this.target = target;
        }

        public string Path { get { return target.Path; } }

        public bool CanRead { get { return target.CanRead; } }

        public bool CanWrite { get { return target.CanWrite; } }

        public dynamic Value { get { return target.Value; } }

        public dynamic Critical { get { return target.CritialValue; } }

        public dynamic Normal { get { return target.NormalValue; } }

        public dynamic Idle { get { return target.IdleValue; } }

        public dynamic MajorIn { get { return target.MajorInValue; } }

        public dynamic MajorOut { get { return target.MajorOutValue; } }

        public bool IsMajor { get { return target.IsMajor; } }

        public NLevel GetCurrentLevel()
        {
            return (NLevel)target.Level;
        }

        public string Level
        {
            get
            {
                // Set flags are listed in fixed order; for example, critical and idle give
                // "critical,idle," trimmed to "critical,idle", and no flags give an empty string.
                var level = new StringBuilder();
                if (GetCurrentLevel().HasFlag(NLevel.critical))
                    level.Append("critical,");
                if (GetCurrentLevel().HasFlag(NLevel.normal))
                    level.Append("normal,");
                if (GetCurrentLevel().HasFlag(NLevel.idle))
                    level.Append("idle,");

                return level.ToString().Trim(',');
            }
        }

        /// <summary>
        /// Path, CanRead, CanWrite and Level are not announced here, so bindings on them are not
        /// told to refresh.
        /// </summary>
        public void Update()
        {
            NotifyPropertyChanged("Value");
            NotifyPropertyChanged("Critical");
            NotifyPropertyChanged("Normal");
            NotifyPropertyChanged("Idle");
            NotifyPropertyChanged("MajorIn");
            NotifyPropertyChanged("MajorOut");
            NotifyPropertyChanged("IsMajor");
        }
    }
}
