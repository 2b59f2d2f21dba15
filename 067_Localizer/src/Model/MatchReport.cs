using System;

namespace Localizer.Model
{
    /// <summary>
    /// This enum indicate the kind of problem in MatchReport
    /// </summary>
    [Flags]
    public enum MatchResult
    {
        /// <summary>
        /// Match. No mismatch between two corpus
        /// </summary>
        None = 0x00,

        /// <summary>
        /// ^^Key^^
        ///       |-^^ Value
        /// LostKey in origin corpus
        /// </summary>
        LostKeyInOrigin = 0x01,

        /// <summary>
        ///       |^^ Key^^
        /// vv Value-|
        /// LostKey in target corpus
        /// </summary>
        LostKeyInLocal = 0x02,

        /// <summary>
        /// ^^Key  Key^^
        ///       |
        /// vv Value-|
        /// LostKey in both origin and target
        /// </summary>
        LostKey = 0x04,

        /// <summary>
        /// No Value for the specify key in origin corpus
        /// </summary>
        LostValueInOrigin = 0x08,

        /// <summary>
        /// No Value for the specify key in target corpus
        /// </summary>
        LostValueInLocal = 0x10,

        /// <summary>
        /// ^^key^^
        ///     |-^^Value
        /// Lacked language in target corpus
        /// </summary>
        LackLanguage = 0x20,

        /// <summary>
        /// ^^key^^
        ///     |-^^Value
        /// vv key -|
        ///    ^^Value
        /// The Value mismatch
        /// </summary>
        ValueMismatch = 0x40,

        /// <summary>
        ///      ^^key^^
        /// --------Value
        /// --------Value
        /// Match
        /// </summary>
        Match = 0x80,
    }

    /// <summary>
    /// HandleStrategy is passed to LocalizerManager.HandleReport, which forwards it together with
    /// the stored Report. It has no zero member, so default(HandleStrategy) matches neither
    /// strategy. Unlike MatchResult, it is not marked [Flags].
    /// </summary>
    public enum HandleStrategy : byte
    {
        Override = 0x01,    // Override current resource value with origin resource value
        Merge = 0x02,   // Merge origin resource value to current resource in order to save language not exist in origin resource
    }
}
