using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace ProductbeheerTests
{
    public class ProgramTests
    {
        /*
         * start AdoApplicatie through its Main with empty standard input, give back what it prints
         */
        private static String startProgram()
        {
            TextWriter console = Console.Out;
            StringWriter uitvoer = new StringWriter();
            Console.SetOut(uitvoer);
            // An empty reader makes any read from Console.In end at once instead of waiting for
            // input.
            Console.SetIn(new StringReader(""));
            try
            {
                // Main is static, so the target is null, and its string array travels as the
                // single element of the argument array.
                Assembly.Load("AdoApplicatie").EntryPoint.Invoke(null, new object[] { new String[0] });
            }
            finally
            {
                // Only Out is restored; In stays the empty reader.
                Console.SetOut(console);
            }
            return uitvoer.ToString();
        }

        private static void verwijderOrder()
        {
            Database.Sql("DELETE FROM orders WHERE orderNumber = 68888");
            Database.Sql("DELETE FROM orderdetails WHERE orderNumber = 68888");
        }

        [Fact]
        public void ProgramPlaatstOrderEenKeer()
        {
            verwijderOrder();

            // The first run prints nothing and stores the order with its two lines.
            Assert.Equal("", startProgram());
            Assert.Equal(997, Database.Sql("SELECT customerNumber FROM orders WHERE orderNumber = 68888"));
            Assert.Equal("7,99", Database.Sql("SELECT GROUP_CONCAT(productCode ORDER BY orderLineNumber) FROM orderdetails WHERE orderNumber = 68888"));

            // A second run inserts the same order number; the output starts with "fout" and the
            // database's duplicate-key message, and the counts show the first order and its lines
            // unchanged.
            Assert.StartsWith("foutDuplicate entry '68888'", startProgram());
            Assert.Equal(1L, Database.Sql("SELECT COUNT(*) FROM orders WHERE orderNumber = 68888"));
            Assert.Equal(2L, Database.Sql("SELECT COUNT(*) FROM orderdetails WHERE orderNumber = 68888"));
        }

        [Fact]
        public void GeweigerdeOrderregelRoltOrderTerug()
        {
            verwijderOrder();
            // A line with key 68888-99 already exists, so the program's line for product 99 fails;
            // no order may remain then, only this one line, so order and lines must be stored
            // together or not at all.
            Database.Sql("INSERT INTO orderdetails VALUES (68888, '99', 1, 1, 1)");

            Assert.StartsWith("foutDuplicate entry '68888-99'", startProgram());
            Assert.Equal(0L, Database.Sql("SELECT COUNT(*) FROM orders WHERE orderNumber = 68888"));
            Assert.Equal(1L, Database.Sql("SELECT COUNT(*) FROM orderdetails WHERE orderNumber = 68888"));
        }
    }
}
