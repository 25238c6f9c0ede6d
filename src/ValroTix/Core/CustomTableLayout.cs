/*
 * Holds a named table layout and its XML, identified by its name without regard to letter case:
 * Equals compares Name with the other object's ToString text, so "Grid" and "grid" match.
 */
using System;
namespace ValroTix.Core
{
    public class CustomTableLayout
    {
        public string Name { get; set; }
        public string LayoutXML { get; set; }
        public bool IsDefault { get; set; }

        public CustomTableLayout()
        {
     
        }

        public override string ToString()
        {
            return this.Name;
        }

        public override bool Equals(object obj)
        {
            // Any exception, such as a null Name or a null obj, yields false.
            try
            {
                return this.Name.ToLower().Equals(obj.ToString().ToLower());
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Lowercases Name as Equals does, so layouts that match also hash the same.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Name.ToLower().GetHashCode();
        }
    }
}
