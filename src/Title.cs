/*
 * Holds one heading: its lowercased name, its line position, the number of lines that follow it,
 * and an estimated page. Titles order by trimmed lowercase name, with ties broken by Index.
 */
using System;

namespace demo_console
{
    class Title : IComparable <Title>
    
    {
        public override string ToString ()
        {
         return (string.Concat(Name.ToLower().Trim(), " ", Index.ToString()));
        
        }
        public string Name { get; set; }
        public int Count { get; set; }

        public int Index { get; set; }

        /// <summary>
        /// This always holds a whole number, because it is assigned from integer division.
        /// </summary>
        public double Page { get; set; }
        public int CompareTo(Title other)
        {
            if (string.Compare(Name.ToLower().Trim(), other.Name.ToLower().Trim()) == 0 && Index == other.Index)
            {
                return 0;
            }

            if (string.Compare(Name.ToLower().Trim(), other.Name.ToLower().Trim()) > 0)
            {
                return 1;
            }

            if ((string.Compare(Name.ToLower().Trim(), other.Name.ToLower().Trim()) == 0 && Index > other.Index))
            {
                return 1;
            }

            else
            {
                return -1;
            }
        }
    }
}
