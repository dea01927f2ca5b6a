/*
 * Stores header name/value pairs: a base class with open setters, and two derived classes that
 * check the name and normalize the value once in their constructors, then expose read-only views.
 * Both derived classes use the same construction, normalization, formatting and equality rules.
 * Equality compares name and value case-sensitively, and every instance hashes to 0, so equal
 * headers always share a hash.
 */
using System;
using System.Text.RegularExpressions;

namespace SOLVEFEN.TimApi.Communication.Ogone
{

    public class IRequestHeader
    {
        public IRequestHeader()
        {
        }

        public String Name { get; set; }

        public String Value { get; set; }

    }

    public class EntityHeader : IRequestHeader
    {

        public EntityHeader(String name, String value)
        {
            // A null or empty name throws ArgumentException before any property is set.
            if (String.IsNullOrEmpty(name))
            {
                throw new ArgumentException("Name is required");
            }

            Name = name;
            Value = NormalizeValue(value);
        }

        private String NormalizeValue(String value)
        {
            if (String.IsNullOrEmpty(value))
            {
                return value;
            }

            // Removes other whitespace on both sides of each line break and puts one space after
            // the break, so "a  \r\n  b" becomes "a\r\n b"; the captured \r\n or \n is kept as
            // given.
            String pattern = @"[\s-[\r\n]]*(\r?\n)[\s-[\r\n]]*";
            Regex regex = new Regex(@pattern, RegexOptions.Multiline | RegexOptions.CultureInvariant);
            String result = regex.Replace(value, "$1 ");

            return result;
        }

        /// <summary>
        /// Hides the base property so that only the constructor can set it, but writes through an
        /// IRequestHeader reference still reach the same base storage.
        /// </summary>
        public new String Name { get { return base.Name; } private set { base.Name = value; } }

        public new String Value { get { return base.Value; } private set { base.Value = value; } }

        public override String ToString()
        {
            return Name + ";" + Value;
        }

        public override int GetHashCode()
        {
            return 0;
        }

        public Boolean Equals(EntityHeader obj)
        {
            // Gives false when the other header is null or has a null name or value, so a header
            // whose value is null equals no header.
            Nullable<Boolean> a = (obj?.Name?.Equals(Name));
            return (a.HasValue && a.Value == true) && (obj?.Value?.Equals(Value) == true);
        }

        public override Boolean Equals(Object obj)
        {
            return obj is EntityHeader && Equals(obj as EntityHeader);
        }

    }


    public class RequestHeader : IRequestHeader
    {
        public RequestHeader(String name, String value)
        {
            if (String.IsNullOrEmpty(name))
            {
                throw new ArgumentException("Name is required");
            }

            Name = name;
            Value = NormalizeValue(value);
        }

        private String NormalizeValue(String value)
        {
            if (String.IsNullOrEmpty(value))
            {
                return value;
            }

            String pattern = @"[\s-[\r\n]]*(\r?\n)[\s-[\r\n]]*";
            Regex regex = new Regex(@pattern, RegexOptions.Multiline | RegexOptions.CultureInvariant);
            String result = regex.Replace(value, "$1 ");

            return result;
        }

        public new String Name { get { return base.Name; } private set { base.Name = value; } }

        public new String Value { get { return base.Value; } private set { base.Value = value; } }

        public override String ToString()
        {
            return Name + ";" + Value;
        }

        public override int GetHashCode()
        {
            return 0;
        }

        public Boolean Equals(EntityHeader obj)
        {
            return (obj?.Name?.Equals(Name) == true) && (obj?.Value?.Equals(Value) == true);
        }

        public override Boolean Equals(Object obj)
        {
            // Any object that is not a RequestHeader becomes null here and gives false through the
            // null-conditional chain.
            RequestHeader other = obj as RequestHeader;
            return (other?.Name?.Equals(Name) == true) && (other?.Value?.Equals(Value) == true);
        }

    }
}
