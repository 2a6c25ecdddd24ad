/*
 * Trains a parser on a small corpus whose tag-word pairs are split by newlines, a tab, CRLF and a
 * double space, then checks the resulting counts and the untagged word sequence.
 */
using Xunit;

public class ParserTests
{
    // <s> and NN both reach 3; NN gets there later.
    public const string Corpus = "<s> <s>\nDT the\nNN dog\nVBZ barks\n<s> <s>\nDT the\tNN cat\r\n<s> <s>  NN dogs\nVBZ bark\n";

    /// <summary>
    /// Also used by the HMM and program tests as the trained model.
    /// </summary>
    public static HMMParser Trained()
    {
        HMMParser p = new HMMParser(Corpus);
        p.parseTrainer();
        return p;
    }

    [Fact]
    public void TrainingCountsTagsWordsBigramsAndTagsPerWord()
    {
        HMMParser p = Trained();
        Assert.Equal(3, p.tagCounts["<s>"]);
        Assert.Equal(2, p.tagCounts["DT"]);
        Assert.Equal(3, p.tagCounts["NN"]);
        Assert.Equal(2, p.tagCounts["VBZ"]);
        Assert.Equal(2, p.wordCounts["DT"]["the"]);
        Assert.Equal(1, p.wordCounts["NN"]["dogs"]);
        Assert.Equal(2, p.tagBigramCounts["<s>"]["DT"]);
        Assert.Equal(1, p.tagBigramCounts["<s>"]["NN"]);
        Assert.Equal(2, p.tagBigramCounts["NN"]["VBZ"]);
        Assert.Equal(1, p.tagBigramCounts["NN"]["<s>"]);
        // An unseen bigram has no key at all, not a zero entry.
        Assert.False(p.tagBigramCounts["DT"].ContainsKey("VBZ"));
        Assert.Equal(2, p.tagForWordCounts["the"]["DT"]);
        // Seven distinct words: <s>, the, dog, barks, cat, dogs, bark.
        Assert.Equal(7, p.tagForWordCounts.Count);
        Assert.Equal("NN", p.mostFreqTag);
    }

    [Fact]
    public void WordSequenceDropsTagsAndKeepsSentenceStarts()
    {
        Assert.Equal(new[] { "<s>", "the", "dog", "barks", "<s>", "the", "cat", "<s>", "dogs", "bark" },
            new HMMParser(Corpus).wordSequence());
    }
}
