/*
 * Runs Program.Main with console input and output redirected, then splits the printed text on each
 * scene header to check what each scene showed.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests
{
    public StartTests()
    {
        // This class does not derive from GameTest, so it clears the Engine itself before each
        // test.
        Engine.Clear();
    }

    [Fact]
    public void TheStartOpensTheTitleScreenAndTakesTypedClicks()
    {
        TextReader input = Console.In;
        TextWriter output = Console.Out;
        StringWriter shown = new StringWriter();
        try
        {
            Console.SetIn(new StringReader("click Level Select\nfly\n"));
            Console.SetOut(shown);
            Program.Main(new string[0]);
        }
        finally
        {
            Console.SetIn(input);
            Console.SetOut(output);
        }
        // blocks[0] holds whatever is printed before the first scene header, so the title screen
        // is blocks[1].
        string[] blocks = shown.ToString().Split("scene: ");
        Assert.StartsWith("titleScreen", blocks[1]);
        Assert.Contains("button \"Level Select\"", blocks[1]);
        Assert.StartsWith("levelSelect", blocks[2]);
        Assert.Contains("button \"1 -- Library\"", blocks[2]);
        // The unknown command is reported within the levelSelect block, after the click has
        // changed scenes.
        Assert.Contains("unknown command: fly", blocks[2]);
    }
}
