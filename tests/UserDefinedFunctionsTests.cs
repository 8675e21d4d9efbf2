/*
 * Pins the results of two SQL CLR scalar functions: the Fibonacci function's values, its NULL
 * results and its zeros, and the distance function's value and exception.
 */
using System.Data.SqlTypes;
using Xunit;

public class UserDefinedFunctionsTests
{
    [Fact]
    public void FibonacciGivesFOfNMinusOne()
    {
        // F(9) = 34 and F(10) = 55, so n = 10 giving 34 means the result is F(n-1).
        Assert.Equal(34L, UserDefinedFunctions.CalcFibonacciCLR(10, 1).Value);
    }

    [Fact]
    public void DistanceOfAntipodesIsTheScale()
    {
        Assert.Equal(2.0001600E7, UserDefinedFunctions.CalcDistanceCLR(1, 0, 0, 0, 180).Value, 6);
    }

    [Fact]
    public void FibonacciIsNullPastN93OrForANullArgument()
    {
        // 7540113804746346429 is F(92); F(93) would exceed long.MaxValue, so n = 94 must come back
        // NULL.
        Assert.Equal(7540113804746346429L, UserDefinedFunctions.CalcFibonacciCLR(93, 1).Value);
        Assert.True(UserDefinedFunctions.CalcFibonacciCLR(94, 1).IsNull);
        Assert.True(UserDefinedFunctions.CalcFibonacciCLR(SqlInt32.Null, 1).IsNull);
        Assert.True(UserDefinedFunctions.CalcFibonacciCLR(10, SqlInt32.Null).IsNull);
    }

    [Fact]
    public void ZeroForNUpToOneOrLoopCntZero()
    {
        Assert.Equal(0L, UserDefinedFunctions.CalcFibonacciCLR(1, 1).Value);
        Assert.Equal(0L, UserDefinedFunctions.CalcFibonacciCLR(10, 0).Value);
        Assert.Equal(0.0, UserDefinedFunctions.CalcDistanceCLR(0, 0, 0, 0, 180).Value);
    }

    [Fact]
    public void DistanceThrowsOnANullArgument()
    {
        // The distance function throws on a NULL input, where the Fibonacci function returns NULL
        // instead.
        Assert.Throws<SqlNullValueException>(() => UserDefinedFunctions.CalcDistanceCLR(1, SqlDouble.Null, 0, 0, 180));
    }
}
