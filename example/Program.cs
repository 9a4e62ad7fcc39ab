/*
 * Top-level statements print one labelled line per TimeBomb value, with labels padded to one width
 * so the values line up in a column.
 */
using System;
using Agilent.TMFramework.Connectivity;

// A caller's part: read each value from TimeBomb and print it.
Console.WriteLine("TimeBombEnabled:       " + TimeBomb.TimeBombEnabled);
// Concatenation formats each value with its ToString, and a null value prints as nothing after the
// label.
Console.WriteLine("ExpirationDate:        " + TimeBomb.ExpirationDate);
Console.WriteLine("WarningInterval:       " + TimeBomb.WarningInterval);
Console.WriteLine("HasExpired:            " + TimeBomb.HasExpired);
Console.WriteLine("InWarningPeriod:       " + TimeBomb.InWarningPeriod);
Console.WriteLine("TimeToExpiration:      " + TimeBomb.TimeToExpiration);
Console.WriteLine("SoftwareExpiresString: " + TimeBomb.SoftwareExpiresString);
