// Stands in for SQL Server, the host: takes a function's name and its arguments as SQL Server
// passes them (Null is a SQL NULL), calls that function and prints the value it returns.
using System;
using System.Data.SqlTypes;

public static class Program
{
    public static void Main(string[] args)
    {
        if (args[0] == "CalcFibonacciCLR")
            Console.WriteLine(UserDefinedFunctions.CalcFibonacciCLR(SqlInt32.Parse(args[1]), SqlInt32.Parse(args[2])));
        else if (args[0] == "CalcDistanceCLR")
            Console.WriteLine(UserDefinedFunctions.CalcDistanceCLR(SqlInt32.Parse(args[1]), SqlDouble.Parse(args[2]), SqlDouble.Parse(args[3]), SqlDouble.Parse(args[4]), SqlDouble.Parse(args[5])));
    }
}
