/*
 * Defines six exception types derived from GException, each tied to the number in its name. Each
 * parameterless constructor passes the base the integer that AutomationValueLookup.GetInt returns
 * for that number, along with null and AccessRights.Empty. Only the 10992, 10996 and 11000 types
 * also accept a caller-supplied message, which they pass on together with the caller's location.
 */
using GTBStudio.Lib;
using System.Runtime.CompilerServices;

//딜러 프로그램 인증관련 익셉션
namespace App.Controls
{
    /// <summary>
    /// 정상적인 요청이 아님에 따른 예외
    /// </summary>
    public class ErrorCode10984Exception : GTBStudio.Lib.GException
    {
        /// <summary>
        /// The lookup key is the same number that names the class, and every parameterless
        /// constructor in this namespace follows that pattern.
        /// </summary>
        public ErrorCode10984Exception() : base(AutomationValueLookup.GetInt(10984), null, AccessRights.Empty)
        {
        }
    }

    /// <summary>
    /// 단말장치 불량(MAC 또는 NIC ID BLANK)에 따른 예외
    /// </summary>
    public class ErrorCode10988Exception : GTBStudio.Lib.GException
    {
        public ErrorCode10988Exception() : base(AutomationValueLookup.GetInt(10988), null, AccessRights.Empty)
        {
        }
    }

    /// <summary>
    /// CERTIFICATE CREATE에 따른 예외
    /// </summary>
    public class ErrorCode10992Exception : GTBStudio.Lib.GException
    {
        public ErrorCode10992Exception() : base(AutomationValueLookup.GetInt(10992), null, AccessRights.Empty)
        {
        }

        /// <summary>
        /// Callers normally pass only the message. CallerLineNumber, CallerMemberName and
        /// CallerFilePath fill in the calling site's line, member and file unless the caller passes
        /// them explicitly.
        /// </summary>
        public ErrorCode10992Exception(string message, [CallerLineNumber] int lineNumber = 0, [CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null) : base(message, lineNumber, memberName, filePath)
        {
        }
    }

    /// <summary>
    /// CERTIFICATE CHAIN STATUS ERROR
    /// </summary>
    public class ErrorCode10996Exception : GTBStudio.Lib.GException
    {
        public ErrorCode10996Exception() : base(AutomationValueLookup.GetInt(10996), null, AccessRights.Empty)
        {
        }

        /// <summary>
        /// Follows the same pattern as the 10992 message constructor, so the reported location is
        /// where the exception is created.
        /// </summary>
        public ErrorCode10996Exception(string message, [CallerLineNumber] int lineNumber = 0, [CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null) : base(message, lineNumber, memberName, filePath)
        {
        }
    }

    /// <summary>
    /// NO AUTHORIZED CLIENT
    /// </summary>
    public class ErrorCode11000Exception : GTBStudio.Lib.GException
    {
        public ErrorCode11000Exception() : base(AutomationValueLookup.GetInt(11000), null, AccessRights.Empty)
        {
        }

        public ErrorCode11000Exception(string message, [CallerLineNumber] int lineNumber = 0, [CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null) : base(message, lineNumber, memberName, filePath)
        {
        }
    }

    /// <summary>
    /// PROTOCOL FAIL
    /// </summary>
    public class ErrorCode11004Exception : GTBStudio.Lib.GException
    {
        /// <summary>
        /// Like the 10984 and 10988 types, this type has only the lookup constructor and takes no
        /// custom message.
        /// </summary>
        public ErrorCode11004Exception() : base(AutomationValueLookup.GetInt(11004), null, AccessRights.Empty)
        {
        }
    }
}
