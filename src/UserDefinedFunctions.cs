/*
 * SQL Server CLR scalar functions that repeat one computation loopCnt times and return the last
 * pass's result: a haversine distance between two coordinates given in degrees, and a Fibonacci
 * value. Neither reads data.
 */
using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Microsoft.SqlServer.Server;

public class UserDefinedFunctions
{
	//calc distance

    [Microsoft.SqlServer.Server.SqlFunction(IsDeterministic = true, IsPrecise = false, SystemDataAccess = SystemDataAccessKind.None)]
    public static SqlDouble CalcDistanceCLR(SqlInt32 loopCnt, SqlDouble fromLat, SqlDouble fromLon, SqlDouble toLat, SqlDouble toLon)
    {
        double rlat1;
        double rlon1;
        double rlat2;
        double rlon2;

        double r = 0;

        // A loopCnt of zero or less skips the loop, so 0 is returned.
        for (int i = 0; i < loopCnt.Value; i++)
        {
            // Multiplying by pi/180 converts degrees to radians.
            rlat1 = 0.017453292519943295 * fromLat.Value;
            rlon1 = 0.017453292519943295 * fromLon.Value;
            rlat2 = 0.017453292519943295 * toLat.Value;
            rlon2 = 0.017453292519943295 * toLon.Value;

            // The haversine central angle in radians is scaled by 2.0001600E7/pi.
            r = 2.0 * Math.Asin(Math.Sqrt(Math.Pow(Math.Sin((rlat1 - rlat2) / 2.0), 2.0) + Math.Cos(rlat1) * Math.Cos(rlat2) * Math.Pow(Math.Sin((rlon1 - rlon2) / 2.0), 2.0))) * 2.0001600E7 / Math.PI;
        }
        return new SqlDouble(r);
    }

	//Calc Fibonacci number

    [Microsoft.SqlServer.Server.SqlFunction(IsDeterministic = true, IsPrecise = true, SystemDataAccess = SystemDataAccessKind.None)]
    public static SqlInt64 CalcFibonacciCLR(SqlInt32 N, SqlInt32 loopCnt)
	{
        long f1 = 0, f2, f3, i;

		// Null inputs, or an N outside 0..93, return SQL NULL.
		if (N.IsNull || loopCnt.IsNull || N.Value < 0 || N.Value > 93)
		return (SqlInt64.Null);

        for(int j = 0; j < loopCnt.Value; j++)
        {
            if (N.Value <= 1)
            {
                f1 = 0;
            }
            else
            {
                f1 = 1;
                f2 = 0;

                // For N=4, f1 goes 1, 1, 2, so 2 is returned; N=2 skips the loop and returns 1.
                for (i = 2; i < N.Value; i++)
                {
                    f3 = f1;
                    f1 = f1 + f2;
                    f2 = f3;
                }
            }
        }

        return new SqlInt64(f1);
    }
}
