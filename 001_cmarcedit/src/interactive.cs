/*
 * Reads console commands line by line until a line equals "exit" in any letter case or standard
 * input ends, which makes ReadLine return null; other lines are matched only against the add and
 * delete prefixes.
 */
using meedit60;
using System;

namespace cmarcedit
{
    internal class interactive
    {
        internal void Watch()
        {
            var meditor = new meedit60.meedit60("");

            bool bExit = false;

            do
            {
                var request = Console.ReadLine();

                if (request == null || request.ToLower() == "exit")
                    bExit = true;
                else if (request.StartsWith("add"))
                {
                }
                else if (request.StartsWith("delete"))
                { }
                else if (request.StartsWith(""))
                { }

            } while (bExit == false);
        }
    }
}
