/*
 * Bumps a build counter kept in a firmware header and rewrites its define line.
 */
using System;
using System.IO;

namespace firmware_version
{
    class Program
    {
        static void Main(string[] args)
        {
            string[] lines = File.ReadAllLines(@"../firmware/inc/version.h");
            int lineNumber = 0;

            foreach (var line in lines)
            {
                lineNumber++;

                if (line.Contains("$BUILD_COUNT"))
                {
                    string[] counterFields = line.Split( new[] { ',' });
                    // The field after the first comma, e.g. 41, becomes 42.
                    int nextNum = 1 + int.Parse(counterFields[1]);

                    lines[lineNumber - 1] = "$BUILD_COUNT," + nextNum.ToString();
                    // Overwrites the line three below the marker: marker at index 5 rewrites index
                    // 8.
                    lines[lineNumber + 2] = "#define FW_BUILD_NUM (" + nextNum.ToString() + "U)";
                }
            }

            File.WriteAllLines(@"../firmware/inc/version.h", lines);
        }
    }
}
