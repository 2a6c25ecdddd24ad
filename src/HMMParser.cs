/*
 * Builds count tables for a tagged training corpus that the Scanner reads as alternating tag and
 * word tokens. parseTrainer reads every pair once and updates four tables: tag counts, words per
 * tag, tag-to-next-tag bigrams and tags per word. It also tracks the most frequent tag.
 * wordSequence reads pairs from the same scanner but keeps only the words, so it sees only pairs
 * that parseTrainer has not consumed.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Windows.Forms;

public class HMMParser {
		private Scanner scanner;
		public HashMap<string, int?> tagCounts = new HashMap<string, int?>();
		public HashMap<string, HashMap<string, int?>> wordCounts = new HashMap<string, HashMap<string, int?>>();
		public HashMap<string, HashMap<string, int?>> tagBigramCounts = new HashMap<string, HashMap<string, int?>>();
		public HashMap<string, HashMap<string, int?>> tagForWordCounts = new HashMap<string, HashMap<string, int?>>();
		public string mostFreqTag = "";
		int? mostFreqTagCount = 0;
		/// <summary>
		/// Counts every pair, the first one included. For "DT the NN dog" it ends at 2, while
		/// tagBigramCounts holds only DT to NN.
		/// </summary>
		public int numTrainingBigrams = 0;
		public HMMParser(string pTrainCorpus) {
			scanner = new Scanner(pTrainCorpus);
		}

		public void parseTrainer() {
			// The first pair is handled before the loop because it has no previous tag to form a
			// bigram with.
			string prevTag = scanner.next();
			string prevWord = scanner.next(); 
			addOne(this.tagCounts, prevTag);
			addOne(this.wordCounts, prevTag, prevWord);
			addOne(this.tagForWordCounts, prevWord, prevTag);
			// Using >= lets a tie move mostFreqTag to the tag just counted.
			if (this.tagCounts.get(prevTag) >= this.mostFreqTagCount) {
				this.mostFreqTagCount = this.tagCounts.get(prevTag);
				this.mostFreqTag = prevTag;
			}
			this.numTrainingBigrams += 1;
			
			while (scanner.hasNext()) {
				String tag = scanner.next();
				String word = scanner.next();
				this.addOne(this.tagCounts, tag); 
				this.addOne(this.wordCounts, tag, word);
				this.addOne(this.tagBigramCounts, prevTag, tag);
				this.addOne(this.tagForWordCounts, word, tag);
				if (this.tagCounts.get(tag) >= this.mostFreqTagCount) {
					this.mostFreqTagCount = this.tagCounts.get(tag);
					this.mostFreqTag = tag;
				}
				this.numTrainingBigrams += 1;
				prevTag = tag;
			}
		}

		/// <summary>
		/// Skips each tag token and keeps the word that follows it.
		/// </summary>
		public List<string> wordSequence() {
			List<string> wordSequence = new List<string>();
			while (scanner.hasNext()) {
				scanner.next();
				wordSequence.Add(scanner.next());
			}
			return wordSequence;
		}

		private void addOne (HashMap<string, int?> map, string key1) {
			if (map.ContainsKey(key1)) {
				map.put(key1, map.get(key1) + 1);
			} else {
				map.put(key1, 1);
			}
		}

		/// <summary>
		/// A new outer key gets an inner map that already holds key2 at 1.
		/// </summary>
		private void addOne (HashMap<string, HashMap<string, int?>> map, string key1, string key2) {
			if (map.ContainsKey(key1)) {
				addOne(map.get(key1), key2);
			} else {
				HashMap<string, int?> temp = new HashMap<string, int?>();
				temp.put(key2, 1);
				map.put(key1, temp);
			}
		}
}
