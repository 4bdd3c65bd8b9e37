using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace TELVANOR.TDLControl.Common.Exceptions
{
    /// <summary>
    /// Represents a <see cref="TdlControlException"/> related to a status (success or failure) and its descriptions.
    /// </summary>
    [Serializable]
    public class FailureException : TdlControlException, IDeserializationCallback
    {
        /// <summary>
        /// Indicates if the exception was constructed with a message.
        /// </summary>
        private readonly bool wasConstructedWithMessage;

        /// <summary>
        /// Starts empty so the message-only constructors still give a non-null list; Failures then
        /// returns an empty collection.
        /// </summary>
        private readonly List<IFailure> failures = new List<IFailure>();
        /// <summary>
        /// Initializes a new instance of the <see cref="FailureException"/> class.
        /// </summary>
        public FailureException() : base(string.Empty, null) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="FailureException"/> class with a detailed message.
        /// </summary>
        /// <param name="message">The detailed message.</param>
        public FailureException(string message)
            : base(message, null) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="FailureException"/> class with a detailed message and a reference to the inner exception is specified.
        /// </summary>
        /// <param name="message">The detailed message.</param>
        /// <param name="exception">The inner exception, which is wrapped by the current instance.</param>
        public FailureException(string message, Exception exception)
            : base(message, exception) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="FailureException"/> class for a provided <see cref="IFailure"/>.
        /// </summary>
        /// <param name="failure">The failure object, whose message will be used as the detailed message.</param>
        public FailureException(IFailure failure)
            : this(null, failure)
        {
            // Chains with a null message, so the base message stays unset and
            // wasConstructedWithMessage is false.
            SanityChecks.Requires<TdlControlFatalException>(failure != null, "failure is null");
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FailureException"/> class for a provided <see cref="IEnumerable{IFailure}"/> object.
        /// </summary>
        /// <param name="failures">The enumeration of failure objects, whose messages will be used as the detailed messages.</param>
        public FailureException(IEnumerable<IFailure> failures)
            : this(default(string), failures, default(Exception))
        {
            SanityChecks.Requires<TdlControlFatalException>(failures != null, "failures is null");
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FailureException"/> class with a detailed message and a reference to a single failure object.
        /// </summary>
        /// <param name="message">The detailed message.</param>
        /// <param name="failure">The failure object.</param>
        public FailureException(string message, IFailure failure)
            : this(message, new IFailure[] { failure }, default(Exception))
        {
            SanityChecks.Requires<TdlControlFatalException>(failure != null, "failure is null");
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FailureException"/> class with a reference to a single failure object and a reference to the inner exception.
        /// </summary>
        /// <param name="failure">The failure object, whose message will be used as the detailed message.</param>
        /// <param name="innerException">The inner exception, which is wrapped by the current instance.</param>
        public FailureException(IFailure failure, Exception innerException)
            : this((innerException == null ? null : innerException.Message), new IFailure[] { failure }, innerException)
        {
            SanityChecks.Requires<TdlControlFatalException>(failure != null, "failure is null");
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FailureException"/> class with a detailed message and a reference to a enumeration of specified failure objects.
        /// </summary>
        /// <param name="message">The detailed message.</param>
        /// <param name="failures">The enumeration of failure objects.</param>
        public FailureException(string message, IEnumerable<IFailure> failures)
            : this(message, failures, default(Exception))
        {
            SanityChecks.Requires<TdlControlFatalException>(failures != null, "failures is null");
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FailureException"/> class with a detailed message, a reference to the enumeration of specified failure objects
        /// and a reference to the inner exception is specified.
        /// </summary>
        /// <param name="message">The detailed message.</param>
        /// <param name="failures">The enumeration of failure objects.</param>
        /// <param name="innerException">The inner exception, which is wrapped by the current instance.</param>
        public FailureException(string message, IEnumerable<IFailure> failures, Exception innerException)
            : base(message, innerException)
        {
            // All list-taking constructors end here, so a null enumeration is rejected before
            // AddRange would throw on it.
            SanityChecks.Requires<TdlControlFatalException>(failures != null, "failures is null");
            this.failures.AddRange(failures);
            // Records whether a real message was given; null and empty both count as none.
            wasConstructedWithMessage = !string.IsNullOrEmpty(message);
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="FailureException"/> class with serialized data.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source or destination.</param>
        protected FailureException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            SanityChecks.Requires<TdlControlFatalException>(info != null, "info is null");

            // Guards the reads when the sanity check does not stop execution.
            if (info != null)
            {
                // The key must match the one written in GetObjectData, or the list deserializes as
                // null.
                failures = info.GetValue("fex_failures", typeof(List<IFailure>)) as List<IFailure>;

                wasConstructedWithMessage = info.GetBoolean("wasConstructedWithMessage");
            }
        }

        /// <summary>
        /// Gets the failures causing the recent exception as an immutable collection.
        /// </summary>
        public ReadOnlyCollection<IFailure> Failures
        {
            // A read-only wrapper over the live list, so callers see the failures but cannot add
            // or remove them.
            get { return failures.AsReadOnly(); }
        }

        /// <summary>
        /// When overridden in a derived class, sets the <see cref="SerializationInfo"/> with information about the exception.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source or destination.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("fex_failures", failures);
            info.AddValue("wasConstructedWithMessage", wasConstructedWithMessage);
        }

        /// <summary>
        /// Runs when the entire object graph has been deserialized.
        /// </summary>
        /// <remarks>Checks to see if the failures have been serialized at all.</remarks>
        /// <param name="sender">The object that initiated the callback.</param>
        public void OnDeserialization(object sender)
        {
            // A deserialized instance must carry at least one failure, so one built with only a
            // message fails here after a round trip.
            if ((failures == null) || (failures.Count == 0))
            {
                throw new SerializationException("The number of failures, that is stored in the current instance cannot be 0.");
            }
        }
    }
}
