/*
 * Runs the example program as a child process, feeds it scripted console answers and checks the
 * end of its output, which lists each block's attribute text and height. Every test's first run
 * answers the Attribute keyword to set the name. The first test's second run gives no name yet
 * expects the HEIGHT prompt, so it relies on the name carrying over between runs.
 */
using System;
using System.Diagnostics;
using Xunit;

public class CommandsTests
{
    const string Unchanged = "\n12.5 4\n7\nn/a 2.5\nabc\n";

    static string Run(string answers)
    {
        var process = Process.Start(new ProcessStartInfo("dotnet", AppContext.BaseDirectory + "example.dll")
            { RedirectStandardInput = true, RedirectStandardOutput = true });
        process.StandardInput.Write(answers);
        // Once input is closed, further console reads return null, which the stub treats as
        // Cancel, so the program cannot wait for more input.
        process.StandardInput.Close();
        return process.StandardOutput.ReadToEnd();
    }

    [Fact]
    public void AttplusAddsTheIncrement()
    {
        Run("Attribute\nHEIGHT\n\n");
        // With increment 3, 12.5 and 4 become 15.5 and 7, and 7 becomes 10. "n/a" keeps its text
        // while its height goes from 2.5 to 5.5, and "abc", which has no height, stays as it is.
        Assert.EndsWith("HEIGHT : \nFaild to retreive attribute.\n15.5 7\n10\nn/a 5.5\nabc\n", Run("1 2 3 4\n3\n"));
    }

    [Fact]
    public void AttributeKeywordSetsTheNameForThisRun()
    {
        Run("Attribute\nWIDTH\n\n");
        Assert.EndsWith("HEIGHT : \n15.5 7\n7\nn/a 5.5\nabc\n", Run("Attribute\nHEIGHT\n1 3\n3\n"));
    }

    [Fact]
    public void InvalidAnswersChangeNoBlock()
    {
        // An empty selection answer gives Error status, so the program prints "Invalid selection"
        // and every block keeps its values.
        Assert.EndsWith("Invalid selection" + Unchanged, Run("Attribute\nHEIGHT\n\n"));
        var output = Run("Attribute\n \n1\n0\n");
        Assert.Contains("Invalid Attribute.", output);
        Assert.EndsWith("HEIGHT : \nInvalid Integer for increament." + Unchanged, output);
    }
}
