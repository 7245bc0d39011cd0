using System;
using PredBase.Classes;
using System.Collections;

namespace PredBase.Tokenizer.CTokenizer
{
	/// <summary>
	/// Computes size, comment, complexity and Halstead metrics for one module by scanning its Data
	/// text character by character. Each Calc method does its own pass over the whole text.
	/// </summary>
	public class ModuleParser
	{
		private ModuleInfo _myModule;
		private double _totalOperators;
		private double _totalOperands;
		private int _externalCalls;
		private int _numReturns;
		private int _badWordCount;

		private ArrayList _uniqueOperators = new ArrayList();
		private ArrayList _uniqueOperands = new ArrayList();

		public ModuleParser(ModuleInfo m)
		{
			_myModule = m;
		}

		public CodeModule Process(int ModuleNumber, string LevelPath)
		{
			double hVocabulary;		//a measure of program size
			double hLength;			//another measure of program size
			double hLevel;			//a complexity metric
			double hVolume;			//a language independent measure of content
			double hDifficulty;		//how error-prone a program is.
			double hIntelligentContent;	//a measure of specificity and vocab usage
			double hEffort;			//Amount of percieved cognitive mental effort required to generate a program 

			CodeModule objModule = new CodeModule(_myModule.Name, _myModule.Path, ModuleNumber, LevelPath); 

			int loc = CalcLoc();
			int cloc = CalcCloc();
			objModule.AddMetric(new Metric(MetricConstants.CyclomaticComplexity,CalcVg()));
			objModule.AddMetric(new Metric(MetricConstants.Loc,loc));
			objModule.AddMetric(new Metric(MetricConstants.CLoc,cloc));
			objModule.AddMetric(new Metric(MetricConstants.CChars,CalcCchars()));
			objModule.AddMetric(new Metric(MetricConstants.RCLocToLoc,CalcRatioClocToLoc(loc,cloc)));
			// The counters are reset here, before CalcHalsteadBase, because IsReservedWord and the
			// return handling add to them during that pass. A second call to Process on the same
			// parser would otherwise add to the old counts.
			_externalCalls = 0;
			_numReturns = 0;
			_badWordCount = 0;

			CalcHalsteadBase();

			//know exactly one return statement, so subtract one from total num returns
			if (_numReturns != 0)
				_numReturns--;

			objModule.AddMetric(new Metric(MetricConstants.UniqueOperands,_uniqueOperands.Count));
			objModule.AddMetric(new Metric(MetricConstants.UniqueOperators,_uniqueOperators.Count));
			objModule.AddMetric(new Metric(MetricConstants.TotalOperands,_totalOperands));
			objModule.AddMetric(new Metric(MetricConstants.TotalOperators,_totalOperators));
			objModule.AddMetric(new Metric(MetricConstants.ExternalCalls,_externalCalls));
			objModule.AddMetric(new Metric(MetricConstants.MultipleReturns,_numReturns));
			objModule.AddMetric(new Metric(MetricConstants.BadWordCount,_badWordCount));

			// Each Halstead value is forced to 0 when a zero count makes it infinite or NaN. For
			// example, a module with no operands gives a level of 2/n1 * 0/0, which is NaN.
			hVocabulary = CalcHalsteadVocabulary(_uniqueOperators.Count,_uniqueOperands.Count);
			if (Double.IsInfinity(hVocabulary) || Double.IsNaN(hVocabulary))
				hVocabulary = 0;

			hLength = CalcHalsteadLength(_totalOperators,_totalOperands);
			if (Double.IsInfinity(hLength) || Double.IsNaN(hLength))
				hLength = 0;

			hLevel = CalcHalsteadLevel(_uniqueOperators.Count, _uniqueOperands.Count, _totalOperands);
			if (Double.IsInfinity(hLevel) || Double.IsNaN(hLevel))
				hLevel = 0;
			
			// Volume is computed from the length and vocabulary after they have been cleaned. For
			// example, a length of 10 with a vocabulary of 8 gives 10 * log2(8) = 30.
			hVolume = CalcHalsteadVolume(hLength,hVocabulary);
			if (Double.IsInfinity(hVolume) || Double.IsNaN(hVolume))
				hVolume = 0;

			hDifficulty = CalcHalsteadDifficulty(_uniqueOperators.Count,_uniqueOperands.Count,_totalOperands);
			if (Double.IsInfinity(hDifficulty) || Double.IsNaN(hDifficulty))
				hDifficulty = 0;

			hIntelligentContent = CalcHalsteadIntelligentContent(hLevel,hVolume);
			if (Double.IsInfinity(hIntelligentContent) || Double.IsNaN(hIntelligentContent))
				hIntelligentContent = 0;

			// Effort divides volume by level. A level that was reset to 0 gives infinity, which
			// the next check turns into 0.
			hEffort = CalcHalsteadEffort(hLevel, hVolume);
			if (Double.IsInfinity(hEffort) || Double.IsNaN(hEffort))
				hEffort = 0;

			objModule.AddMetric(new Metric(MetricConstants.Vocabulary,hVocabulary));
			objModule.AddMetric(new Metric(MetricConstants.Length,hLength));
			objModule.AddMetric(new Metric(MetricConstants.Volume,hVolume));
			objModule.AddMetric(new Metric(MetricConstants.Level,hLevel));
			objModule.AddMetric(new Metric(MetricConstants.Difficulty,hDifficulty)); 
			objModule.AddMetric(new Metric(MetricConstants.IntelligentContent,hIntelligentContent)); 
			objModule.AddMetric(new Metric(MetricConstants.Effort,hEffort)); 

			return objModule;
		}

		/// <summary>
		/// The list grows only with new strings. The lookup is a linear, case-sensitive scan, so
		/// each insert takes time proportional to the number of entries already stored.
		/// </summary>
		private void AddToUniqueOperators(string s)
		{
			bool isFound = false;
			foreach (string curS in _uniqueOperators)
			{
				if (curS.Equals(s))
				{
					isFound = true;
					break;
				}
			}
			if (!isFound)
				_uniqueOperators.Add(s);
		}

		private void AddToUniqueOperands(string s)
		{
			bool isFound = false;
			foreach (string curS in _uniqueOperands)
			{
				if (curS.Equals(s))
				{
					isFound = true;
					break;
				}
			}
			if (!isFound)
				_uniqueOperands.Add(s);
		}

		/// <summary>
		/// These characters mark the start of an operator token. '/' is not in this set and is
		/// handled separately because it can begin a comment.
		/// </summary>
		private bool IsBreakingChar(char c) //assuming no spaces to separate chars
		{
			bool found = false;
			char[] breakingChars = new char [] {'!', '%', '&', '*', '+', ',', '-', '.', 
												  ';', '<', '>', '?', '^', '|', '~', '=',
												  ':', '(', '{', '[', ']', '}', ')'};
			foreach (char charCur in breakingChars)
			{
				if (c.Equals(charCur))
				{
					found = true;
					break;
				}
			}
			return found;
		}

		private bool IsWhiteSpace(char c)
		{
			bool whiteSpace = false;

			char[] cWhiteSpace = new char[]{' ', '\n', '\t', '\r'};
			foreach (char ws in cWhiteSpace)
			{
				if (c.Equals(ws))
				{
					whiteSpace = true;
					break;
				}
			}
			return whiteSpace;
		}
	
		/// <summary>
		/// A '"' starts a string unless a '\'' or a '\\' comes right before it: then it is the
		/// character of a literal such as '"' or '\"'.
		/// </summary>
		private bool IsStringStart(int i)
		{
			if (!_myModule.Data[i].Equals('"'))
				return false;
			return i == 0 || !(_myModule.Data[i-1].Equals('\'') || _myModule.Data[i-1].Equals('\\'));
		}

		/// <summary>
		/// Only checks whether the two characters form a known two-character operator. The caller
		/// decides whether to consume the second character.
		/// </summary>
		private bool IsDoubles(char c, char c2) //assume can only combine some breaking chars
		{
			bool double_ = false;
			string s = "";

			string[] doubles ={
								  ">=","<=","==","!=",">>","<<","+=","-=",
								  "*=","/=","%=","&=","^=","|=","&&","||",
								  "++","--","->"
							  };

			s += c;
			s += c2;

			foreach (string doubleB in doubles)
			{
				if (s.Equals(doubleB))
				{
					double_ = true;
					break;
				}
			}
			
			return double_;
		}

		/// <summary>
		/// This check is reached only after IsDoubles has matched the first two characters. For
		/// example, "&gt;&gt;" followed by '=' becomes "&gt;&gt;=".
		/// </summary>
		private bool IsTriples(char c, char c2, char c3) //assume can only combine some breaking chars
		{
			bool triple = false;
			string s = "";

			string[] triples ={">>=","<<="};

			s += c;
			s += c2;
			s += c3;

			foreach (string tripleB in triples)
			{
				if (s.Equals(tripleB))
				{
					triple = true;
					break;
				}
			}
			
			return triple;
		}

		/// <summary>
		/// Besides answering the question, this has side effects: "return" increments _numReturns,
		/// and goto, switch and break increment _badWordCount. The comparison ignores case.
		/// </summary>
		private bool IsReservedWord(string s)
		{
			bool found = false;
			string[] reservedWords = 
				{"return","sizeof","enum","struct","delete","continue","new","break",
					"union","case","default","goto","do","if","else","switch","using","namespace",
					"throw"};

			foreach (string rw in reservedWords)
			{
				if (s.ToLower().Equals(rw))
				{
					found = true;
					break;
				}
			}

			if (s.ToLower().Equals("return")) 
			{
				_numReturns++;
			}
			else if (s.ToLower().Equals("goto")
				|| s.ToLower().Equals("switch")
				|| s.ToLower().Equals("break"))
			{
				_badWordCount++;
			}

			return found;
		}

		/// <summary>
		/// The count starts at 1. It then adds one for each for, while, if or case, and one for
		/// each &amp;&amp; or || inside an if condition. For example, "if (a &amp;&amp; b)"
		/// contributes 2.
		/// </summary>
		private int CalcVg()
		{
			string text = "";
			bool gotToken = false;
			int i;
			char c;
			int status=0;
			int vg=0;

			for (i = 0; i < _myModule.Data.Length; i++)
			{
				c = _myModule.Data[i];
				if (c.Equals('/'))
				{
					// Reads one character past the current one. A '/' as the very last character
					// has none, and a space stands in for it.
					char cNext = (i+1 < _myModule.Data.Length) ? _myModule.Data[i+1] : ' ';
					if (cNext.Equals('/')) //single line comment
					{
						i++;//jump to next character
						if (i >= _myModule.Data.Length)//error checking
						{
							// A value of -1 in status only signals an early exit from the scan.
							// The vg counted so far is still returned.
							status = -1;
							break;
						}
						do
						{
							i++;//jump to next character
							if (i >= _myModule.Data.Length)//error checking
							{
								status = -1;
								break;
							}
							c = _myModule.Data[i];
						}
						while (!c.Equals('\n'));
						if (status == -1)
							break;
					}
					else if (cNext.Equals('*')) //multiline comment
					{
						i++;//jump to next character
						if (i >= _myModule.Data.Length)//error checking
						{
							status = -1;
							break;
						}
						while (true) 
						{
							i++;//jump to next character
							if (i >= _myModule.Data.Length)//error checking
							{
								status = -1;
								break;
							}
							c = _myModule.Data[i];
							if (c.Equals('*'))
							{
								if (++i >= _myModule.Data.Length)//error checking
								{
									status = -1;
									break;
								}
								c = _myModule.Data[i];
								if (c.Equals('/'))
									break;
								i--; // the next character is looked at again: it may start the closing "*/"
							}
						}
						if (status == -1)
							break;
					}
					else
						text += '/';
				}
				else if (IsStringStart(i))//string detected
				{
					i++;//jump to next character
					if (i >= _myModule.Data.Length)//error checking
					{
						status = -1;
						break;
					}
					c = _myModule.Data[i];
					while (!c.Equals('"'))
					{
						if (c.Equals('\\'))//a backslash and the character after it are taken as a pair, so \" does not end the string
							i++;
						i++;//jump to next character
						if (i >= _myModule.Data.Length)//error checking
						{
							status = -1;
							break;
						}
						c = _myModule.Data[i];
					}
					if (status == -1)
						break;
				}
				else if (c.Equals(' ') || c.Equals('\n') || c.Equals('\r') || c.Equals('\t') || c.Equals(';'))
				{
					// A separator closes the current word. The next non-separator character then
					// starts a new text, which lets the code tell "case" apart from a longer word
					// that begins the same way.
					gotToken = true;
				}
				else if (c.Equals('('))
				{
					// The word is compared before the '(' is added to it, so "if(" and "if (" both
					// match.
					if (text.Equals("for")|| text.Equals("while"))
					{
						vg++;
						continue;
					}
					else if (text.Equals("if"))
					{
						vg++;
						char cLast;
						// The whole if condition is consumed here, so parentheses nested inside it
						// do not end it early.
						int parCount = 1;
						while (parCount != 0)
						{
							cLast = c;
							i++;//jump to next character
							if (i >= _myModule.Data.Length)//error checking
							{
								status = -1;
								break;
							}
							c = _myModule.Data[i];
							if (c.Equals('('))
								parCount++;
							else if (c.Equals(')'))
								parCount--;
							else if (c.Equals('&') && cLast.Equals('&'))
								vg++;
							else if (c.Equals('|') && cLast.Equals('|'))
								vg++;
						}
						if (status == -1)
							break;
						else
							continue;
					}
				}
				else
				{
					if (gotToken)
					{
						if (text.Equals("case"))
							vg++;

						text = "" + c;
						gotToken = false;
					}
					else
						text += c;
				}
			}
			vg++; //one extra for starting node
			return vg;
		}


		/// <summary>
		/// Counts newline characters. A final line with no trailing newline is not counted, and
		/// empty Data gives 0.
		/// </summary>
		private int CalcLoc()
		{
			int i;
			char c;
			int counter = 0;

			for (i = 0; i < _myModule.Data.Length; i++)
			{
				c = _myModule.Data[i];
				if (c.Equals('\n')) //a new line
					counter++;
			} 

			return counter;
		}

		private int CalcCloc()
		{
			int i;
			int counter = 0;
			char c;
			int status = 0;

			for (i = 0; i < _myModule.Data.Length; i++)
			{
				c = _myModule.Data[i];
				if (c.Equals('/'))
				{
					char cNext = (i+1 < _myModule.Data.Length) ? _myModule.Data[i+1] : ' ';
					if (cNext.Equals('/')) //single line comment
					{
						counter++;
						i++;//jump to next character
						if (i >= _myModule.Data.Length)//error checking
						{
							status = -1;
							break;
						}
						do
						{
							i++;//jump to next character
							if (i >= _myModule.Data.Length)//error checking
							{
								status = -1;
								break;
							}
							c = _myModule.Data[i];
						}
						while (!c.Equals('\n'));
						if (status == -1)
							break;
					}
					else if (cNext.Equals('*')) //multiline comment
					{
						counter++;
						i++;//jump to next character
						if (i >= _myModule.Data.Length)//error checking
						{
							status = -1;
							break;
						}
						while (true)
						{
							i++;//jump to next character
							if (i >= _myModule.Data.Length)//error checking
							{
								status = -1;
								break;
							}
							c = _myModule.Data[i];
							if (c.Equals('\n')) //each further line of the comment
								counter++;
							else if (c.Equals('*'))
							{
								if (++i >= _myModule.Data.Length)//error checking
								{
									status = -1;
									break;
								}
								c = _myModule.Data[i];
								if (c.Equals('/'))
									break;
								i--; // the next character is looked at again: it may start the closing "*/"
							}
						}
						if (status == -1)
							break;
					}
				}
				else if (IsStringStart(i))//string detected: a "//" or "/*" inside it starts no comment
				{
					for (i++; i < _myModule.Data.Length && !_myModule.Data[i].Equals('"'); i++)
						if (_myModule.Data[i].Equals('\\'))//a backslash and the character after it are taken as a pair
							i++;
				}
			}

			return counter;
		}

		/// <summary>
		/// Counts the characters inside comments, excluding the delimiters. Inside a block comment,
		/// a '*' that does not close the comment counts as one character.
		/// </summary>
		private int CalcCchars()
		{
			int i;
			int counter = 0;
			char c;
			int status = 0;

			for (i = 0; i < _myModule.Data.Length; i++)
			{
				c = _myModule.Data[i];
				if (c.Equals('/'))
				{
					char cNext = (i+1 < _myModule.Data.Length) ? _myModule.Data[i+1] : ' ';
					if (cNext.Equals('/')) //single line comment
					{
						i++;//jump to next character
						if (i >= _myModule.Data.Length)//error checking
						{
							status = -1;
							break;
						}
						while (true)
						{
							i++;//jump to next character
							if (i >= _myModule.Data.Length)//error checking
							{
								status = -1;
								break;
							}
							c = _myModule.Data[i];
							if (c.Equals('\n'))
								break;
							counter++;
						}
						if (status == -1)
							break;
					}
					else if (cNext.Equals('*')) //multiline comment
					{
						i++;//jump to next character
						if (i >= _myModule.Data.Length)//error checking
						{
							status = -1;
							break;
						}
						while (true)
						{
							i++;//jump to next character
							if (i >= _myModule.Data.Length)//error checking
							{
								status = -1;
								break;
							}
							c = _myModule.Data[i];
							if (c.Equals('*'))
							{
								if (++i >= _myModule.Data.Length)//error checking
								{
									status = -1;
									break;
								}
								c = _myModule.Data[i];
								if (c.Equals('/'))
									break;
								i--; // the next character is looked at again: it may start the closing "*/"
								counter++;
							}
							else
								counter++;
						}
						if (status == -1)
							break;
					}
				}
				else if (IsStringStart(i))//string detected: a "//" or "/*" inside it starts no comment
				{
					for (i++; i < _myModule.Data.Length && !_myModule.Data[i].Equals('"'); i++)
						if (_myModule.Data[i].Equals('\\'))//a backslash and the character after it are taken as a pair
							i++;
				}
			}

			return counter;
		}

		/// <summary>
		/// An empty module, or one with no newline, gives loc = 0. The ratio is then 0, as the
		/// Halstead values are when a zero count makes them infinite or NaN.
		/// </summary>
		private double CalcRatioClocToLoc(int loc, int cloc)
		{
			if (loc == 0)
				return 0;
			return (double)cloc/ loc;
		}


		/// <summary>
		/// Classifies every token as an operator or an operand and fills the unique lists and
		/// totals. A string literal counts as one operand, and its text is not added to the unique
		/// operands.
		/// </summary>
		private void CalcHalsteadBase() //extremely long
		{
			string text = "";
			string operate = "";
			bool gotToken =  false;
			int i;
			float tOperators = 0;
			float tOperands = 0;

			char c;
			int status = 0;

			for (i=0; i < _myModule.Data.Length; i++)
			{
				c = _myModule.Data[i];

				

				if (c.Equals('/')) //can be 1 of 3 things.
				{
					char cNext = (i+1 < _myModule.Data.Length) ? _myModule.Data[i+1] : ' ';
					if (cNext.Equals('/')) //single line comment
					{
						i++;//jump to next character
						if (i >= _myModule.Data.Length)//error checking
						{
							status = -1;
							break;
						}
						do
						{
							i++;//jump to next character
							if (i >= _myModule.Data.Length)//error checking
							{
								status = -1;
								break;
							}
							c = _myModule.Data[i];
						}
						while (!c.Equals('\n'));
						if (status == -1)
							break;
						gotToken = false;
						continue;
					}
					else if (cNext.Equals('*')) //multiline comment
					{
						i++;//jump to next character
						if (i >= _myModule.Data.Length)//error checking
						{
							status = -1;
							break;
						}
						while (true) 
						{
							i++;//jump to next character
							if (i >= _myModule.Data.Length)//error checking
							{
								status = -1;
								break;
							}
							c = _myModule.Data[i];
							if (c.Equals('*'))
							{
								if (++i >= _myModule.Data.Length)//error checking
								{
									status = -1;
									break;
								}
								c = _myModule.Data[i];
								if (c.Equals('/'))
									break;
								i--; // the next character is looked at again: it may start the closing "*/"
							}
						}
						if (status == -1)
							break;
						gotToken = false;
						continue;
					}
				}
				else if (IsStringStart(i))//string detected
				{
					i++;//jump to next character
					if (i >= _myModule.Data.Length)//error checking
					{
						status = -1;
						break;
					}
					c = _myModule.Data[i];
					while (!c.Equals('"'))
					{
						if (c.Equals('\\'))//a backslash and the character after it are taken as a pair, so \" does not end the string
							i++;
						i++;//jump to next character
						if (i >= _myModule.Data.Length)//error checking
						{
							status = -1;
							break;
						}
						c = _myModule.Data[i];
					}
					if (status == -1)
						break;
					text = "";
					tOperands = tOperands +(float)1;
					gotToken = false;
					continue;
				}
				else if (c.Equals('(')) //either an operators or an operand func
				{
					// A control keyword together with its full parenthesised condition counts as
					// one operator. Each distinct condition text is therefore a separate unique
					// operator.
					if (text.Equals("if") || text.Equals("switch") || text.Equals("for") || text.Equals("while"))
					{
						string w = text + "(";
						int parCount = 1;
						while (parCount != 0)
						{
							i++;//jump to next character
							if (i >= _myModule.Data.Length)//error checking
							{
								status = -1;
								break;
							}
							c = _myModule.Data[i];
							w += c;
							if (c.Equals('('))
								parCount ++;
							else if (c.Equals(')'))
								parCount--;
						}
						if (status == -1)
							break;
						text = "";
						tOperators = tOperators+(float)1;
						AddToUniqueOperators(w);
						gotToken = false;
						continue;
					}
					else if (text.Equals("return"))
					{
						string w = text + "(";
						int parCount = 1;
						while (parCount != 0)
						{
							i++;//jump to next character
							if (i >= _myModule.Data.Length)//error checking
							{
								status = -1;
								break;
							}
							c = _myModule.Data[i];
							w += c;
							if (c.Equals('('))
								parCount ++;
							else if (c.Equals(')'))
								parCount--;
						}
						if (status == -1)
							break;
						text = "";
						tOperators = tOperators+(float)1;
						// "return(" is counted here because IsReservedWord never sees this word. A
						// plain "return x" is counted later through IsReservedWord.
						_numReturns++;
						AddToUniqueOperators(w);

						gotToken = false;
						continue;
					}
					else if (operate.Equals("=")||operate.Equals("+")||operate.Equals("-")||operate.Equals("*")||operate.Equals("/")
						||operate.Equals("%")||operate.Equals(">>")||operate.Equals("<<")||operate.Equals("&")||operate.Equals("|")||operate.Equals("++")||operate.Equals("--"))
					{
						// After an arithmetic or assignment operator, '(' is treated as a grouping
						// parenthesis and counts half an operator. The matching ')' is a breaking
						// char, which supplies the other half.
						tOperators = tOperators+(float).5;
						AddToUniqueOperators("(");
						text="";

						gotToken= false;

						continue;
					}
					else
					{
						// Any other word followed by '(' is treated as a function call. The name
						// and its argument text form one operator, and the external-call count
						// goes up by one.
						string w = text + "(";
						int parCount = 1;
						while (parCount != 0)
						{
							i++;//jump to next character
							if (i >= _myModule.Data.Length)//error checking
							{
								status = -1;
								break;
							}
							c = _myModule.Data[i];
							w += c;
							if (c.Equals('('))
								parCount ++;
							else if (c.Equals(')'))
								parCount--;
						}
						if (status == -1)
							break;
						text = "";
						tOperators = tOperators+(float)1;
						AddToUniqueOperators(w);
						gotToken = false;
						_externalCalls++;
						continue;
					}
				} //end of if (c.Equals('(')) -------------

				if (IsBreakingChar(c) || c.Equals('/')) //handle the operators; a '/' here starts no comment, so it divides
				{
					operate = "";
					operate += c;
					// At the last character the scan stops, so an operator at the very end of Data
					// is not counted.
					if (i+1 >= _myModule.Data.Length)//error checking
					{
						status = -1;
						break;
					}
					if (IsDoubles(c, _myModule.Data[i+1]) )
					{
						operate += _myModule.Data[i+1];
						i++;
						if (i+1 >= _myModule.Data.Length)//error checking
						{
							status = -1;
							break;
						}
						if (IsTriples(c, _myModule.Data[i], _myModule.Data[i+1]))
						{
							operate += _myModule.Data[i+1];
							i++;
						}
					}
					tOperators = tOperators+(float)1;
					AddToUniqueOperators(operate);

					gotToken = true;
				}  //end of handling the operators
				else if (IsWhiteSpace(c))
				{
					bool found = false;
					int j = i;
					if(text.Length!=0)
					{
						while (!found)
						{
							j++;
							if (j >= _myModule.Data.Length)//error checking
							{
								status = -1;
								break;
							}
							if (!IsWhiteSpace(_myModule.Data[j]))
							{
								if (_myModule.Data[j].Equals('('))
								{
									// If whitespace separates a word from a following '(', the
									// scan jumps to just before the '('. This makes "foo (x)" take
									// the same path as "foo(x)".
									i = j - 1;
									c = ' ';
									found = true;
								}
								else
								{
									gotToken = true;
									found = true;
								}
							}
						}
						if (status == -1)
						{
							break;
						}
					}
					else gotToken = true;
				}
				//at this point c is either a char or a number 
				//have a bunch of characters go through it now handle it
				if (gotToken)
				{
					// Reserved words become operators, and every other word, including numbers,
					// becomes an operand.
					if (text.Length != 0)
					{
						if (IsReservedWord(text))
						{
							tOperators=tOperators+(float)1;
							AddToUniqueOperators(text);
						}
						else
						{
							tOperands = tOperands+(float)1;
							AddToUniqueOperands(text);
						}
					}
					gotToken = false; 
					text = "";
				}
				else
				{
					operate = "";
					if (c != ' ')
						text += c;
				}
			}
			
			_totalOperands = tOperands;
			_totalOperators = tOperators;
		}

		private int CalcHalsteadVocabulary(int numUniqueOperators, int numUniqueOperands)
		{
			return numUniqueOperators + numUniqueOperands;
		}

		private double CalcHalsteadLength(double totalOperators, double totalOperands)
		{
			return totalOperators + totalOperands;
		}

		private double CalcHalsteadVolume(double length, double vocabulary)
		{ 
			return length * Math.Log(vocabulary,2);
		}

		private double CalcHalsteadLevel(int numUniqueOperators, int numUniqueOperands, double totalOperands)
		{
			return ((double)2/numUniqueOperators) * ((double)numUniqueOperands/totalOperands);
		}

		private double CalcHalsteadIntelligentContent(double Level, double volume)
		{
			return Level * volume;
		}

		private double CalcHalsteadEffort(double Level, double volume)
		{
			return volume/Level;
		}

		private double CalcHalsteadTime(double effort)
		{
			return effort/18;
		}

		/// <summary>
		/// A module with no operands divides 0 by 0 here. Process turns the resulting NaN into 0.
		/// </summary>
		private double CalcHalsteadDifficulty(int uniqueOperators,int uniqueOperands,double totalOperands)
		{
			//sometimes divides by zero...
			return ((uniqueOperators/(double)2) * (totalOperands/(uniqueOperands)));
		}
	}
}
