using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class HMM
{
    // all of our data from HMMParser
    HashMap<String, int?> tagCounts;
    HashMap<String, HashMap<String, int?>> wordCounts;
    HashMap<String, HashMap<String, int?>> tagBigramCounts;
    HashMap<String, HashMap<String, int?>> tagForWordCounts;
    // probabilities
    HashMap<int?, int?> numberOfBigramsWithCount;
    // numer of tag bigrams in the training set
    int numTrainingBigrams;
    // most frequent tag
    String mostFreqTag;
    public List<String> WordSequence = new List<String>();
    public List<Node> NodeList = new List<Node>();
    public bool ADDONE = true;
    public HMM(HMMParser p)
    {
        tagCounts = p.tagCounts;
        wordCounts = p.wordCounts;
        tagBigramCounts = p.tagBigramCounts;
        tagForWordCounts = p.tagForWordCounts;
        mostFreqTag = p.mostFreqTag;
        numberOfBigramsWithCount = new HashMap<int?, int?>();
        numTrainingBigrams = p.numTrainingBigrams;
    }
    // a very useful method that is barely used
    private int? counts(HashMap<String, int?> map, String key)
    {
        // A missing key counts as 0 instead of throwing.
        return (map.ContainsKey(key)) ? map[key] : 0;
    }
    // a convenience method for accessing our map structures with one line
    // instead of two.
    private int? counts(HashMap<String, HashMap<String, int?>> map,
                             String key1, String key2)
    {
        return (map.ContainsKey(key1)) ? counts(map[key1], key2) : 0;
    }
    // same thing for doubles. want to double-check everything for
    // accidental integer division or we'll get zeros
    private double counts(HashMap<String, double> map, String key)
    {
        return (map.ContainsKey(key)) ? map[key] : 0;
    }
    private double counts(HashMap<String, HashMap<String, double>> map,
                             String key1, String key2)
    {
        return (map.ContainsKey(key1)) ? counts(map[key1], key2) : 0;
    }
    // this shouldn't be used, either.
    private int? NumberOfBigramsWithCount(int? count)
    {
        return (numberOfBigramsWithCount.ContainsKey(count)) ?
                numberOfBigramsWithCount[count] : 0;
    }
    // calculates the likelihood, i.e. the probability that 
    // a given word has a certain tag
    // this will get called a lot
    public double calcLikelihood(String tag, String word)
    {
        if (ADDONE)
        {
            // here we want to add 1 to the numerator
            // equivalent to adding |V| to the denominator
            int V = tagForWordCounts.keySet().Count;
            // Add-one smoothing where V is the number of distinct training words; a count of 2
            // with a tag count of 10 and V of 5 gives 3/15 = 0.2.
            return (((double)(counts(wordCounts, tag, word) + 1)) / (double)(counts(tagCounts, tag) + V));
        }
        else
        {
            // Without smoothing an unseen word gives 0 for this tag, and a tag with no count gives
            // 0/0, which is NaN.
            return ((double)(counts(wordCounts, tag, word))) / (double)counts(tagCounts, tag);
        }
    }
    // used much less. calculates the probability that a tag comes after a 
    // certain tag, i.e. P(tag)
    public double calcPriorProb(String tag1, String tag2)
    {
        if (ADDONE)
        {
            // same here.
            int V = tagCounts.keySet().Count;
            // Here V is the number of distinct tags, so an unseen bigram still gets a nonzero
            // prior.
            return ((double)(counts(tagBigramCounts, tag1, tag2) + 1)) / (double)(counts(tagCounts, tag1) + V);
        }
        else
        {
            return ((double)counts(tagBigramCounts, tag1, tag2)) / ((double)counts(tagCounts, tag1));
        }
    }
    // ugh
    public void viterbi(List<String> words)
    {
        // if we're at the start of a sentence, reset the map
        bool start = true;
        HashMap<String, Node> previousMap = null;
        for (int i = 0; i < words.Count; i++)
        {
            // Progress is printed every 500 words, starting with word 0.
            if (i % 500 == 0)
                Console.WriteLine("working on " + i + " of " + words.Count + " words");
            String word = words[i];
            HashMap<String, Node> currentMap = new HashMap<String, Node>();
            if (start)
            {
                // edge case: with all zeros it can never get off the ground
                Node n = new Node(word, "<s>", null, 1);
                currentMap.put(word, n);
                start = false;
            }
            else
            {
                if (tagForWordCounts.ContainsKey(word))
                {
                    // initialize all the pos tags we've seen with this word
                    HashMap<String, int?> m = tagForWordCounts[word];
                    foreach (String tag in m.keySet())
                    {
                        currentMap.put(tag, calcNode(word, tag, previousMap));
                    }
                }
                else
                {
                    // unless we've never seen it before, in whichc ase we initialize
                    // all POS tags
                    foreach (String tag in tagCounts.keySet())
                    {
                        // "<s>" only marks sentence starts, so it is never offered as a tag for a
                        // real word.
                        if (!tag.Equals("<s>"))
                            currentMap.put(tag, calcNode(word, tag, previousMap));
                    }
                }
                // backtrace
                if (i == words.Count - 1 || words[i + 1].Equals("<s>"))
                {
                    backtrace(currentMap);
                    start = true;
                }
            }
            previousMap = currentMap;
        }
    }
    private Node calcNode(String word, String tag, HashMap<String, Node> prevMap)
    {
        Node currentNode = new Node(word, tag);
        double maxSoFar = 0;
        foreach (String prevTag in prevMap.keySet())
        {
            Node prevNode = prevMap[prevTag];
            double sent = prevNode.prob;
            sent *= calcPriorProb(prevTag, tag);


            // Using >= means a parent is set even when every product is 0, and ties go to the
            // later tag in key order.
            if (sent >= maxSoFar)
            {
                maxSoFar = sent;
                currentNode.parent = prevNode;
            }

        }
        currentNode.prob = maxSoFar * calcLikelihood(tag, word);
        return currentNode;
    }
    private void backtrace(HashMap<String, Node> map)
    {
        // Replaced for each sentence, so only the last sentence's nodes remain.
        NodeList = new List<Node>();
        // silly iteration
        Node max = new Node("NOMAX", "NOMAX");
        foreach (String tag in map.keySet())
        {
            Node node = map[tag];
            if (node.prob >= max.prob)
            {
                max = node;
            }
        }
        // using a stack so i can print things in order
        Stack<Node> stack = new Stack<Node>();

        // Parent links run back to the start node, whose parent is null.
        while (max != null)
        {
            stack.Push(max);
            max = max.parent;
        }
        while (!Util.isEmpty(stack))
        {
            max = stack.Pop();
            NodeList.Add(new Node(max.word, max.tag, max.parent, max.prob));
            Console.WriteLine(max.tag + ":" + max.word + ":" + max.prob);
        }
    }
}
