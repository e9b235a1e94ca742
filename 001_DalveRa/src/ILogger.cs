/*
 * Declares the logging contract. It has six levels, Trace, Debug, Info, Warn, Error and Fatal, and
 * each level offers the same eleven overloads. Code written against one level therefore carries
 * over to another by changing only the method name. At each level, eight overloads take a message,
 * optionally with an IFormatProvider, format arguments or a leading exception. The last three take
 * a data object with an event type and an integer event version for structured events, optionally
 * with a message and an exception. Only signatures are declared here; what reaches which target is
 * up to the implementation.
 */
using System;

namespace DalveRa
{
    /// <summary>
    /// Logging calls at every level: plain and formatted messages, exceptions, and events that
    /// carry a data object, an event type and an event version.
    /// </summary>
    public interface ILogger
    {
        void Trace(string message);
        /// <summary>
        /// When the second argument's static type is an IFormatProvider, C# overload resolution
        /// picks this overload over the params one. A culture meant as a format argument must
        /// therefore be wrapped in an object array.
        /// </summary>
        void Trace(string message, IFormatProvider formatProvider);
        void Trace(string message, params object[] args);
        void Trace(string message, IFormatProvider formatProvider, params object[] args);
        /// <summary>
        /// The exception comes first in these overloads. A call that passes an exception after the
        /// message binds instead to the message-and-args overload, which takes the exception as a
        /// format argument.
        /// </summary>
        void Trace(Exception exception, string message);
        void Trace(Exception exception, string message, IFormatProvider formatProvider);
        void Trace(Exception exception, string message, params object[] args);
        void Trace(Exception exception, string message, IFormatProvider formatProvider, params object[] args);
        /// <summary>
        /// Here data is the event payload, and eventType with eventVersion label it; the next two
        /// overloads add an optional message and exception.
        /// </summary>
        void Trace(object data, string eventType, int eventVersion);
        void Trace(object data, string eventType, int eventVersion, string message);
        void Trace(object data, string eventType, int eventVersion, Exception exception, string message);

        /// <summary>
        /// The Debug, Info, Warn, Error and Fatal groups below mirror the Trace group overload for
        /// overload. A new overload has to be added to all six groups to keep the levels
        /// interchangeable.
        /// </summary>
        void Debug(string message);
        void Debug(string message, IFormatProvider formatProvider);
        void Debug(string message, params object[] args);
        void Debug(string message, IFormatProvider formatProvider, params object[] args);
        void Debug(Exception exception, string message);
        void Debug(Exception exception, string message, IFormatProvider formatProvider);
        void Debug(Exception exception, string message, params object[] args);
        void Debug(Exception exception, string message, IFormatProvider formatProvider, params object[] args);
        void Debug(object data, string eventType, int eventVersion);
        void Debug(object data, string eventType, int eventVersion, string message);
        void Debug(object data, string eventType, int eventVersion, Exception exception, string message);

        void Info(string message);
        void Info(string message, IFormatProvider formatProvider);
        void Info(string message, params object[] args);
        void Info(string message, IFormatProvider formatProvider, params object[] args);
        void Info(Exception exception, string message);
        void Info(Exception exception, string message, IFormatProvider formatProvider);
        void Info(Exception exception, string message, params object[] args);
        void Info(Exception exception, string message, IFormatProvider formatProvider, params object[] args);
        /// <summary>
        /// EventService's daily ping calls this three-argument Info overload. The example program
        /// calls the next one, which also takes a message.
        /// </summary>
        void Info(object data, string eventType, int eventVersion);
        void Info(object data, string eventType, int eventVersion, string message);
        void Info(object data, string eventType, int eventVersion, Exception exception, string message);

        void Warn(string message);
        void Warn(string message, IFormatProvider formatProvider);
        void Warn(string message, params object[] args);
        void Warn(string message, IFormatProvider formatProvider, params object[] args);
        void Warn(Exception exception, string message);
        void Warn(Exception exception, string message, IFormatProvider formatProvider);
        void Warn(Exception exception, string message, params object[] args);
        void Warn(Exception exception, string message, IFormatProvider formatProvider, params object[] args);
        void Warn(object data, string eventType, int eventVersion);
        void Warn(object data, string eventType, int eventVersion, string message);
        void Warn(object data, string eventType, int eventVersion, Exception exception, string message);

        void Error(string message);
        void Error(string message, IFormatProvider formatProvider);
        void Error(string message, params object[] args);
        void Error(string message, IFormatProvider formatProvider, params object[] args);
        void Error(Exception exception, string message);
        void Error(Exception exception, string message, IFormatProvider formatProvider);
        void Error(Exception exception, string message, params object[] args);
        void Error(Exception exception, string message, IFormatProvider formatProvider, params object[] args);
        void Error(object data, string eventType, int eventVersion);
        void Error(object data, string eventType, int eventVersion, string message);
        void Error(object data, string eventType, int eventVersion, Exception exception, string message);

        /// <summary>
        /// Fatal closes the ladder; the configuration's default Targets value lists Info through
        /// Fatal.
        /// </summary>
        void Fatal(string message);
        void Fatal(string message, IFormatProvider formatProvider);
        void Fatal(string message, params object[] args);
        void Fatal(string message, IFormatProvider formatProvider, params object[] args);
        void Fatal(Exception exception, string message);
        void Fatal(Exception exception, string message, IFormatProvider formatProvider);
        void Fatal(Exception exception, string message, params object[] args);
        void Fatal(Exception exception, string message, IFormatProvider formatProvider, params object[] args);
        void Fatal(object data, string eventType, int eventVersion);
        void Fatal(object data, string eventType, int eventVersion, string message);
        void Fatal(object data, string eventType, int eventVersion, Exception exception, string message);
    }
}
