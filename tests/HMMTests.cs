/*
 * Checks the HMM's emission and transition estimates and its Viterbi output against counts from
 * the shared training corpus, both with and without add-one smoothing. Console output is collected
 * through Captured, which the program test also uses.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

// Viterbi and the start write to Console.Out, which the tests capture.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class HMMTests
{
    [Fact]
    public void EmissionIsAddOneOverDistinctWordsOrThePlainRatio()
    {
        // With ADDONE on, the expected values are (count+1)/(tag count+7); for DT and "the" that
        // is (2+1)/(2+7) = 3/9.
        HMM hmm = new HMM(ParserTests.Trained());
        // 7 distinct words
        Assert.Equal(3.0 / 9, hmm.calcLikelihood("DT", "the"), 12);
        Assert.Equal(2.0 / 10, hmm.calcLikelihood("NN", "dog"), 12);
        Assert.Equal(1.0 / 9, hmm.calcLikelihood("DT", "cat"), 12);
        hmm.ADDONE = false;
        Assert.Equal(1.0, hmm.calcLikelihood("DT", "the"), 12);
        Assert.Equal(1.0 / 3, hmm.calcLikelihood("NN", "dog"), 12);
        Assert.Equal(0.0, hmm.calcLikelihood("DT", "cat"));
        // JJ never occurs in training, so the plain ratio is expected to be NaN rather than zero.
        Assert.True(double.IsNaN(hmm.calcLikelihood("JJ", "the")));
    }

    [Fact]
    public void TransitionIsAddOneOverDistinctTagsOrThePlainRatio()
    {
        HMM hmm = new HMM(ParserTests.Trained());
        // 4 distinct tags
        Assert.Equal(3.0 / 7, hmm.calcPriorProb("<s>", "DT"), 12);
        Assert.Equal(1.0 / 6, hmm.calcPriorProb("DT", "VBZ"), 12);
        hmm.ADDONE = false;
        Assert.Equal(2.0 / 3, hmm.calcPriorProb("<s>", "DT"), 12);
        Assert.Equal(0.0, hmm.calcPriorProb("DT", "VBZ"));
    }

    public static string[] Captured(Action run)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        // Restoring in finally keeps Console.Out from staying redirected if the action throws.
        try { run(); }
        finally { Console.SetOut(console); }
        return output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
    }

    [Fact]
    public void ViterbiPrintsEachSentencesPathAndKeepsTheLast()
    {
        HMM hmm = new HMM(ParserTests.Trained());
        // "cats" is not in the training corpus
        string[] lines = Captured(() => hmm.viterbi(
            new[] { "<s>", "the", "dog", "barks", "<s>", "the", "cats", "bark" }.ToList()));

        Assert.Equal("working on 0 of 8 words", lines[0]);
        Assert.Equal(new[] { "<s>:<s>", "DT:the", "NN:dog", "VBZ:barks", "<s>:<s>", "DT:the", "NN:cats", "VBZ:bark" },
            lines.Skip(1).Select(l => l.Substring(0, l.LastIndexOf(':'))));
        Assert.Equal("<s>:<s>:1", lines[1]);
        // The DT score is the start transition 3/7 times the emission 3/9 of "the".
        Assert.Equal(3.0 / 7 / 3, double.Parse(lines[2].Split(':')[2]), 12);
        // NodeList holds only the path of the final sentence, with the unseen word tagged NN.
        Assert.Equal(new[] { "<s>", "DT", "NN", "VBZ" }, hmm.NodeList.Select(n => n.tag));
        Assert.Equal(new[] { "<s>", "the", "cats", "bark" }, hmm.NodeList.Select(n => n.word));
    }
}
