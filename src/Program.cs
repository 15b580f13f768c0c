/*
 * Splits a text file (args[1]) into sections that start at lines matching any regex in a pattern
 * file (args[0]). It writes the sections to args[2] in heading-name order and prints each heading
 * with its position, line count and an estimated page number. Each input line is checked by
 * isHeading, which reopens the pattern file on every call. Every heading becomes a Title, and the
 * count of non-heading lines after it is stored once the next heading or the end of input is
 * reached.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Collections;
using System.Collections.Generic;

namespace demo_console
{
    class Program
    {
        /// <summary>
        /// Returns 1 when any non-blank pattern line, lowercased and trimmed and used as a regex,
        /// matches inputLine. Otherwise it returns -1. The caller lowercases and trims inputLine
        /// first.
        /// </summary>
        public static int isHeading(string file_name, string inputLine)

        {
            using (System.IO.StreamReader RegRead = new System.IO.StreamReader(file_name))
            {
                string line_Reg;

                while ((line_Reg = RegRead.ReadLine()) != null)
                {
                    if (string.IsNullOrWhiteSpace(line_Reg))
                    {
                        continue;
                    }


                    else
                    {
                        // A pattern line that is not valid regex syntax throws here.
                        Regex reg = new Regex(line_Reg.ToLower().Trim());

                        if (reg.IsMatch(inputLine))
                            return 1;
                    }
                }
            }
            return -1;
        }
        static void Main(string[] args)
        {
        

            ArrayList lines = new ArrayList();
            ArrayList pattdoc = new ArrayList();

            using (System.IO.StreamReader PattRead = new System.IO.StreamReader(args[0]))
            {
                string line_Patt;

                while ((line_Patt = PattRead.ReadLine()) != null)
                {
                    if (string.IsNullOrWhiteSpace(line_Patt))
                        continue;

                    else { pattdoc.Add(line_Patt.ToLower().Trim()); }
                }
            }


            List<Title> info = new List<Title>();
            int count = 0;

            try
            {
                using (System.IO.StreamReader tagRead = new System.IO.StreamReader(args[1]))
                {

                    string line_tag;
                    while ((line_tag = tagRead.ReadLine()) != null)
                    {
                        lines.Add(line_tag);

                        // A heading starts a new section; the run of lines counted since the
                        // previous heading is stored on that previous title first; lines before the
                        // first heading belong to no section.
                        if (isHeading(args[0], line_tag.ToLower().Trim()) != -1)
                        {
                            // Two headings in a row leave count at 0, so the earlier title keeps
                            // its default Count of 0.
                            if (count != 0)
                            {
                                if (info.Count != 0)
                                    info[info.Count - 1].Count = count;
                                count = 0;
                            }

                            Title titl = new Title();
                            titl.Name = line_tag.ToLower().Trim();
                            // This is the zero-based position in lines, used later by GetRange.
                            titl.Index = lines.Count - 1;
                            info.Add(titl);

                        }
                        else
                        {
                            count++;
                        }

                    }

                    // This gives the trailing run of lines to the final heading.
                    info[info.Count - 1].Count = count;
                    // The titles are sorted by name and then Index, so output follows alphabetical
                    // heading order, not file order.
                    info.Sort();

                }
            }


            catch (Exception e)
            {
                Console.WriteLine("The file could not be read:");
                Console.WriteLine(e.Message);
            }


            // This is a running total of estimated rows across every section written so far.
            int page = 0;
            using (StreamWriter file = new StreamWriter(args[2]))
            {
                foreach (Title inf in info)
                {
                    // Because | is a non-short-circuit OR, only a title named "overlapp" at a
                    // nonzero Index takes the else branch. That branch skips the heading line and
                    // writes just the Count lines after it.
                    if (inf.Index == 0 | inf.Name != "overlapp")
                    {    
                        foreach (string piece in lines.GetRange(inf.Index, inf.Count + 1))
                        {
                           // A line takes Length/66+1 rows, so a 140-character line adds 140/66+1
                           // = 3 and an empty line adds 1.
                           page = page + piece.Length / 66 + 1;
                            file.WriteLine(piece);
                        }
                    }

                    else 
                    {
                        foreach (string piece in lines.GetRange(inf.Index + 1, inf.Count))
                        {
                            page = page + piece.Length / 66 + 1;
                            file.WriteLine(piece);
                            

                        }

                    }
                   // Integer division by 35 rows per page, so 80 accumulated rows gives page 2.
                   inf.Page= page / 35;
                }
            }





            foreach (Title titl in info) 
            {
                Console.WriteLine(titl.Name + "  " + titl.Index.ToString()+ "  " + titl.Count.ToString() + " page_"+ titl.Page.ToString());
            
            }
            Console.WriteLine();


        }
    }

}
