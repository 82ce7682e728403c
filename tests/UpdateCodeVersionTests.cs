/*
 * Runs the UpdateCodeVersion program in-process through its entry point and checks what it writes
 * to a temporary script file and to the console.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace UpdateCodeVersion.Tests
{
    public class UpdateCodeVersionTests
    {
        private static void run(params string[] args)
        {
            // Wrapping args keeps it as one string[] argument instead of spreading its items as
            // separate arguments.
            Assembly.Load("UpdateCodeVersion").EntryPoint.Invoke(null, new object[] { args });
        }

        [Fact]
        public void bumpsMinorVersionAndSetsDate()
        {
            string path = Path.Combine(Directory.CreateTempSubdirectory().FullName, "app.js");
            File.WriteAllLines(path, new[] { "var app = {};", ";app.minorVersion = 7;", "app.date = '1/1/2000';" });
            run(path);
            // 7 becomes 8, the leading semicolon is dropped, and the date is today's in the
            // current culture's short format.
            Assert.Equal(new[] { "var app = {};", "app.minorVersion = 8;", "app.date = '" + DateTime.Now.Date.ToShortDateString() + "';" }, File.ReadAllLines(path));
        }

        [Fact]
        public void wrongInvocationsPrintMessageOnly()
        {
            string path = Path.Combine(Directory.CreateTempSubdirectory().FullName, "nope.js");
            StringWriter output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            try
            {
                run();
                run(path);
            }
            finally
            {
                // Restores the real console even if a run throws.
                Console.SetOut(console);
            }
            Assert.Contains("UpdateCodeVersion jsFile", output.ToString());
            Assert.Contains("Source file doesn't exist: " + path, output.ToString());
            // The run on a missing file must not create that file.
            Assert.False(File.Exists(path));
        }
    }
}
