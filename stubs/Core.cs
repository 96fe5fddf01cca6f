// Stand-in for the maker's Welririx.Core types (not the real framework): results, conversions and
// the "null" defaults, written from how src/ calls them.
using System;
using System.Collections.Generic;

namespace Welririx.Core
{
    public enum ResultSeverity { Information, Warning, Error, Critical }

    public enum DataType { String, Long, xs_string, xs_token }

    /// <summary>Outcome of a call; combined with + so that any error is kept.</summary>
    public class Result
    {
        private readonly List<string> m_messages = new List<string>();

        public Result(object source, long code, ResultSeverity severity, string message)
            : this(source, code, severity, message, null) { }

        public Result(object source, long code, ResultSeverity severity, string message, Exception ex)
        {
            Code = code;
            IsSuccess = severity != ResultSeverity.Error && severity != ResultSeverity.Critical;
            m_messages.Add(ex == null ? message : message + ": " + ex.Message);
        }

        private Result() { IsSuccess = true; }

        public static Result Success { get { return new Result(); } }

        /// <summary>A load that found no row: still a success.</summary>
        public static Result NoDataFound { get { return new Result { IsNoDataFound = true }; } }

        public bool IsSuccess { get; private set; }
        public bool IsNoDataFound { get; private set; }
        public long Code { get; private set; }
        public IList<string> Messages { get { return m_messages; } }

        public static Result operator +(Result a, Result b)
        {
            if (a == null) return b;
            if (b == null) return a;
            Result sum = new Result();
            sum.IsSuccess = a.IsSuccess && b.IsSuccess;
            sum.IsNoDataFound = a.IsNoDataFound || b.IsNoDataFound;
            sum.Code = !b.IsSuccess && a.IsSuccess ? b.Code : a.Code != 0 ? a.Code : b.Code;
            sum.m_messages.AddRange(a.m_messages);
            sum.m_messages.AddRange(b.m_messages);
            return sum;
        }
    }

    public static class NullDefault
    {
        public const string StringDefault = "";
        public const int IntDefault = 0;
        public const short ShortDefault = 0;
        public const bool BoolDefault = false;
        public const double DoubleDefault = 0;
        public static readonly DateTime DateTimeDefault = DateTime.MinValue;
    }

    public static class Converter
    {
        public static string CastToString(object value)
        {
            return value == null || value is DBNull ? NullDefault.StringDefault : value.ToString();
        }

        public static int CastToInt(object value)
        {
            try { return value == null || value is DBNull ? 0 : Convert.ToInt32(value); }
            catch (FormatException) { return 0; }
            catch (InvalidCastException) { return 0; }
            catch (OverflowException) { return 0; }
        }

        public static int ConvertToInt32(object value) { return CastToInt(value); }

        public static double CastToDouble(object value)
        {
            try { return value == null || value is DBNull ? 0 : Convert.ToDouble(value); }
            catch (FormatException) { return 0; }
            catch (InvalidCastException) { return 0; }
        }

        public static bool StringToBoolean(string value)
        {
            bool parsed;
            return bool.TryParse((value ?? "").Trim(), out parsed) && parsed;
        }
    }
}
