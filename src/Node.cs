/// <summary>
/// Pairs a word and tag with a probability and a parent link; the short constructor sets parent to
/// null and prob to zero.
/// </summary>
public class Node {
    public Node parent;
    public double prob;
    public string tag;
    public string word;

    public Node(string word, string tag, Node parent, double prob) {
        this.word = word;
        this.parent = parent;
        this.tag = tag;
        this.prob = prob;
    }

    public Node(string word, string tag):this(word, tag, null, 0) {
    }
}
