/*
 * Runs Main end to end on temporary corpus files and on missing arguments, checking exit codes and
 * console output.
 */
using System.IO;
using Xunit;

public class ProgramTests
{
    [Fact]
    public void StartTagsTheTestCorpusOrPrintsUsage()
    {
        string train = Path.GetTempFileName();
        string test = Path.GetTempFileName();
        File.WriteAllText(train, ParserTests.Corpus);
        File.WriteAllText(test, "<s> <s>\nDT the\nNN dog\n");
        int code = 0;
        string[] lines = HMMTests.Captured(() => code = Program.Main(new[] { train, test }));
        // The files are deleted before asserting, so a failed assertion leaves none behind.
        File.Delete(train);
        File.Delete(test);

        Assert.Equal(0, code);
        // A progress line, then one tag:word:score line for each test word.
        Assert.Equal(4, lines.Length);
        Assert.Equal("<s>:<s>:1", lines[1]);
        Assert.StartsWith("DT:the:", lines[2]);
        Assert.StartsWith("NN:dog:", lines[3]);

        lines = HMMTests.Captured(() => code = Program.Main(new string[0]));
        Assert.Equal(1, code);
        Assert.Equal(new[] { "usage: HMM.exe <training corpus> <test corpus>" }, lines);
    }
}
