/*
 * Counts messaging events for diagnostics. The internal Record methods add one to a tally
 * atomically from any thread, and Reset sets the tallies back to zero. The public properties
 * expose the same values, so protobuf can carry a snapshot under fixed member numbers 1 to 7.
 * Queue and CreateTime are plain auto-properties that neither the Record methods nor Reset touch.
 */
using System;
using ProtoBuf;

namespace Bravevia.Phoenix.Messaging
{
    /// <summary>
    ///     诊断计数器
    /// </summary>
    [ProtoContract]
    public class DiagnosticsCounter
    {
        #region Fields

        /// <summary>
        /// The tallies are plain fields rather than auto-properties because Interlocked needs a ref
        /// to a variable, and a property can't be passed by ref.
        /// </summary>
        private int clientError;

        private int publish;

        private int request;

        private int response;

        private int serverError;

        #endregion

        #region Public Properties

        /// <summary>
        /// Protobuf reads and fills the tallies through these properties, so a decoded snapshot
        /// lands in the same fields that the Record methods increment.
        /// </summary>
        [ProtoMember(1)]
        public int Request
        {
            get
            {
                return this.request;
            }
            set
            {
                this.request = value;
            }
        }

        [ProtoMember(2)]
        public int Response
        {
            get
            {
                return this.response;
            }
            set
            {
                this.response = value;
            }
        }

        /// <summary>
        /// Nothing in this class changes Queue, and Reset leaves it as it is.
        /// </summary>
        [ProtoMember(3)]
        public int Queue { get; set; }

        /// <summary>
        ///     发布
        /// </summary>
        [ProtoMember(4)]
        public int Publish
        {
            get
            {
                return this.publish;
            }
            set
            {
                this.publish = value;
            }
        }

        [ProtoMember(5)]
        public int ClientError
        {
            get
            {
                return this.clientError;
            }
            set
            {
                this.clientError = value;
            }
        }

        [ProtoMember(6)]
        public int ServerError
        {
            get
            {
                return this.serverError;
            }
            set
            {
                this.serverError = value;
            }
        }

        [ProtoMember(7)]
        public DateTime CreateTime { get; set; }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Each Record method adds one atomically. At int.MaxValue, Interlocked.Increment wraps to
        /// int.MinValue instead of throwing.
        /// </summary>
        internal void RecordRequest()
        {
            System.Threading.Interlocked.Increment(ref this.request);
        }

        internal void RecordResponse()
        {
            System.Threading.Interlocked.Increment(ref this.response);
        }

        internal void RecordPublish()
        {
            System.Threading.Interlocked.Increment(ref this.publish);
        }

        internal void RecordServerError()
        {
            System.Threading.Interlocked.Increment(ref this.serverError);
        }

        internal void RecordClientError()
        {
            System.Threading.Interlocked.Increment(ref this.clientError);
        }

        public void Reset()
        {
            // Each field is zeroed atomically on its own, but the five exchanges are separate
            // steps. A Record call on another thread can land between them, so a reader may see
            // some tallies zeroed and others not.
            System.Threading.Interlocked.Exchange(ref this.request, 0);
            System.Threading.Interlocked.Exchange(ref this.response, 0);
            System.Threading.Interlocked.Exchange(ref this.publish, 0);
            System.Threading.Interlocked.Exchange(ref this.clientError, 0);
            System.Threading.Interlocked.Exchange(ref this.serverError, 0);
        }
        #endregion
    }
}
