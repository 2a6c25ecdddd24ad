using System;
using System.IO;

public class Program
{
    // trains on the corpus args[0], then tags the words of the corpus args[1]
    public static int Main(string[] args)
    {
        if (args.Length < 2)
        {
            Console.WriteLine("usage: HMM.exe <training corpus> <test corpus>");
            return 1;
        }
        HMMParser parser = new HMMParser(File.ReadAllText(args[0]));
        parser.parseTrainer();
        HMM hmm = new HMM(parser);
        hmm.WordSequence = new HMMParser(File.ReadAllText(args[1])).wordSequence();
        hmm.viterbi(hmm.WordSequence);
        return 0;
    }
}
