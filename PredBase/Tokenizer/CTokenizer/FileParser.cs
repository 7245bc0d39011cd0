using System;
using System.IO;
using system = System;
using System.Collections;
using PredBase;

namespace PredBase.Tokenizer.CTokenizer
{
	/// <summary>
	/// Pgen configuration file 'FileParser' part of namespace 'Tokenizer.CTokenizer'.
	/// </summary>
	public class FileParser
	{
		/// <summary>
		/// Holds ModuleInfo entries in the order their definitions appear in the file.
		/// </summary>
		private ArrayList _moduleList;
		/// <summary>
		/// Get for the modules.
		/// </summary>
		/// <value>
		/// A list of ModuleInfo modules.
		/// </value>
		public ArrayList ModuleList
		{
			get {return _moduleList;}
		}
		/// This is the file to be tokenized
		private FileInfo _file;
		/// <summary>
		/// A get for the FileInof of the file we are tokenizing.
		/// </summary>
		/// <value>
		/// A FileInfo.
		/// </value>
		public system.IO.FileInfo File
		{
			get 
			{
				return _file;
			}
		}
		private int _currentLine;
		/// <summary>
		/// Constructor setting up the FileInfo
		/// </summary>
		/// <param name="file">Source file we are tokenizing</param>
		/// <remarks>
		/// Sets up the ModuleList, the Source FileInfo, and the current line count.
		/// </remarks>
		public FileParser( FileInfo file )
		{
			_moduleList = new ArrayList();
			_file = file;
			// Line numbers are 1-based.
			_currentLine = 1;
		}
		/// <summary>
		/// Retrieves the next char from the stream
		/// <param name="sr">The StreamReader of hte FileInfo to tokenize</param>
		/// <param name="outputChar">the char to output through</param>
		/// <returns>
		/// If EOF we return a -1, otherwise we return 1. We pass out the data read from 
		/// the character through the outputChar char.
		/// </returns>
		/// </summary>
		private int GetNextChar( StreamReader sr, out char outputChar )
		{
			int c = sr.Read();
			int retValue;
			// At end of file the caller gets -1 and a space. Callers must test the return value
			// rather than the character.
			if( c == -1 )
			{
				outputChar = ' ';
				retValue = -1;//EOF
			}
			else
			{
				outputChar = (char)c;
				// This is the only place the line count advances, so every read must go through
				// this method to keep error line numbers correct.
				if( outputChar == '\n' )
				{
					_currentLine++;
				}
				retValue = 1;
			}
			return retValue;
		}
		/// <summary>
		/// This function checks the character being passed.  If it is a comment character, it gets the remainder of
		/// the comment.
		/// </summary>
		/// <param name="sr">the StreamReader</param>
		/// <param name="c">The char the get checked out for comment</param>
		/// <param name="comment">the outputted string containing the comment if it is indeed a comment</param>
		/// <returns>whether c is a comment char</returns>
		private bool checkForAndRemoveComment( StreamReader sr, char c, out string comment )
		{
			char outputChar;
			bool retValue = false;
			// The line is captured before reading, so an EOF error reports where the construct
			// began, not where the file ended.
			int startLine = _currentLine;
			comment = "";
			//need to check for a comment
			if( c.Equals( '/' ) )
			{
				// Peek leaves a lone '/' in the stream for the caller. At end of file Peek gives
				// -1, which as a char matches neither '/' nor '*', so false is returned.
				outputChar = (char)sr.Peek();
				if( outputChar.Equals( '/' ) )
				{
					GetNextChar( sr, out outputChar );
					comment += @"//";
					while( GetNextChar( sr, out outputChar ) != -1 )
					{
						comment += outputChar;
						if( outputChar.Equals( '\n' ) )
						{
							break;
						}
					}
					retValue = true;
				}
				else if( outputChar.Equals( '*' ) )
				{
					GetNextChar( sr, out outputChar );
					comment += @"/*";
					int eof = 0;
					while( GetNextChar( sr, out outputChar ) != -1 )
					{
						comment += outputChar;
						if( outputChar.Equals( '*' ) )
						{
							eof = sr.Peek();
							if( eof == -1 )
							{
								break; //just in case they didn't check for something post the block comment
							}
							else if( ((char)eof).Equals( '/' ) )
							{
								eof = GetNextChar( sr, out outputChar );
								comment += outputChar;
								eof = 1;
								break;
							}
						}
					}
					if( eof != 1 )
					{
						throw new PredBase.Exceptions.EOFException("End of File encountered during multi-line comment.\n" + "Line Number: " + startLine.ToString() + "\n");
					}
					retValue = true;
				}
			}
			return retValue;
		}
		/// <summary>
		/// This function checks the character being passed to it and gets the remainder of the quote if is a quote.
		/// </summary>
		/// <param name="sr">the StreamReader</param>
		/// <param name="c">the char to check for quote</param>
		/// <param name="quote">the string to return containing the remainder of quote is c is indeed a quote</param>
		/// <returns>whether c is a quote</returns>
		private bool checkForAndRemoveQuote( StreamReader sr, char c, out string quote )
		{
			char outputChar;
			bool retValue = false;
			int startLine = _currentLine;
			quote = "";
			//need to check for a quote
			if( c.Equals( '"' ) )
			{
				int eof = 0;
				quote+=c;
				while( GetNextChar( sr, out outputChar ) != -1 )
				{
					quote += outputChar;
					// A backslash and the character after it are taken as a pair, so \" and \\ do
					// not end the quote.
					if( outputChar.Equals( '\\' ) )
					{
						if( GetNextChar( sr, out outputChar ) == -1 )
						{
							break;
						}
						quote += outputChar;
						continue;
					}
					else if( outputChar.Equals( '"' ) )
					{
						eof = 1;
						break;
					}
				}
				if( eof != 1 )
				{
					throw new PredBase.Exceptions.EOFException("EOF reached inside quotation.\n"+ 
						"Line Number: "+startLine.ToString()+"\n");
				}
				retValue = true;
			}
			return retValue;
		}
		/// <summary>
		/// This function checks the character being passed to it and gets the remainder of the literal if is a literal.
		/// </summary>
		/// <param name="sr">the StreamReader</param>
		/// <param name="c">the char to check for literal</param>
		/// <param name="literal">the string to return containing the remainder of literal is c is indeed a literal</param>
		/// <returns>whether c is a literal</returns>
		private bool checkForAndRemoveCharLiteral( StreamReader sr, char c, out string literal )
		{
			char outputChar;
			bool retValue = false;
			int startLine = _currentLine;
			literal = "";
            //need to check for a literal
			if( c.Equals( '\'' ) )
			{
				int eof = 0;
				literal += c;
				while( GetNextChar( sr, out outputChar ) != -1 )
				{
					literal += outputChar;
					if( outputChar.Equals( '\\' ) )
					{
						if( GetNextChar( sr, out outputChar ) == -1 )
						{
							break;
						}
						literal += outputChar;
						continue;
					}
					else if( outputChar.Equals( '\'' ) )
					{
						eof = 1;
						break;
					}
				}
				if( eof != 1 )
				{
					throw new PredBase.Exceptions.EOFException("EOF reached inside literal.\n"+ 
						"Line Number: "+startLine.ToString()+"\n");
				}
				retValue = true;
			}
			return retValue;
		}
		/// <summary>
		/// This function checks the character being passed to it to see if it is whitespace.
		/// </summary>
		/// <param name="c">the char to evaluate</param>
		/// <returns>whether c is whitespace</returns>
		private bool isWhiteSpace( char c )
		{
			bool retValue = false;
			char[] whiteSpace = {'\n','\t','\r',' '};
			foreach( char ws in whiteSpace )
			{
				if( ws.Equals( c ) )
				{
					retValue = true;
					break;
				}
			}
			return retValue;
		}
		/// <summary>
		/// This function checks for a character that is either a newline (\n), tab (\t), carriage return (\r, this is usually
		/// not seen unless #defines are getting ripped), a space, and a semicolon.  The semicolon marks the end of a line, and should
		/// break string appends.
		/// </summary>
		/// <param name="c">The char to evaluate</param>
		/// <returns>yay or nay depending on whether c is such a character</returns>
		private bool checkForBreakingChar( char c )
		{
			// Same set as isWhiteSpace plus ';', so "x;" ends the word at the semicolon.
			char[] whiteSpaceAndSemiColon = {'\n','\t','\r',' ',';'};
			bool retValue = false;
			foreach( char ws in whiteSpaceAndSemiColon )
			{
				if( ws.Equals( c ) )
				{
					retValue = true;
					break;
				}
			}
			return retValue;
		}
		/// <summary>
		/// This function checks if a particular string is a reserved word. If this function
		/// returns true, the word should _NOT_ be considered when searching for a 
		/// word.
		/// </summary>
		/// <param name="s">the word to evaluate</param>
		/// <returns>whether the word is a reserved word</returns>
		private bool isReservedWord( string s )
		{
			string[] reservedWords = {"asm","auto","break","case","catch","char","class","const",
										"continue","default","delete","do","double","else","enum",
										"extern","float","for","friend","goto","if","inline","int",
										"long","new","operator","private","protected","public",
										"register","return","short","signed","sizeof","static","struct",
										"switch","template","this","throw","try","typedef",
										"union","unsigned","virtual","void","volatile","while"};
			bool retValue = false;
			foreach( string findWord in reservedWords )
			{
				if( findWord.Equals( s ) )
				{
					retValue = true;
					break;
				}
			}
			return retValue;
		}
		/// <summary>
		/// This function will return the parameter list of the function we have just found.
		/// </summary>
		/// <param name="sr">the StreamReader</param>
		/// <returns>
		/// This function returns the parameter list if it exists. Note that runs of whitespace
		/// in the list are collapsed to a single space.  Note that it will include the parentheses.
		/// </returns>
		private string getParameterList( StreamReader sr )
		{
			// The opening '(' was already consumed by the caller, so the count starts at 1 and the
			// list starts with "(".
			int parenCount = 1;
			char nextC;
			int startLine = _currentLine;
			bool haveWhiteSpace = false;
			string paramList = @"(";
			int eof = 0;
			while( GetNextChar( sr, out nextC ) != -1 )
			{
				bool didRemove = false;
				string removed;
				//otherwise, check that this character is not really part of a comment, quote, or literal
				didRemove = checkForAndRemoveComment( sr, nextC, out removed );
				if( !didRemove )
				{
					didRemove = checkForAndRemoveQuote( sr, nextC, out removed );
					if( !didRemove )
					{
						didRemove = checkForAndRemoveCharLiteral( sr, nextC, out removed );
						if( !didRemove )
						{
							didRemove = isWhiteSpace( nextC );
							if( didRemove )
							{
								if( !haveWhiteSpace )
								{
									paramList += ' ';
								}
								haveWhiteSpace = true;
							}
							else
							{
								haveWhiteSpace = false;
								if( nextC.Equals( '(' ) )
								{
									parenCount++;
								}
								else if( nextC.Equals( ')' ) )
								{
									parenCount--;
								}
								paramList += nextC;
								// The loop stops at the ')' that balances the caller's '(', so
								// nested parentheses such as function pointer types stay inside
								// the list.
								if( parenCount == 0 )
								{
									eof = 1;
									break;
								}
							}
						}
					}
				}
			}
			if( eof != 1 )
			{
				throw new PredBase.Exceptions.EOFException("Encountered EOF while getting potential parameter list.\n" + 
					"Line Number: " + startLine.ToString() + "\n");
			}
			return paramList;
		}
		/// <summary>
		/// A function to check for a C pragma. If it finds a pragma it ends it. and returns true, otherwise 
		/// it returns false
		/// </summary>
		/// <param name="sr">the StreamReader</param>
		/// <param name="currentWord">the current string we are checking</param>
		/// <returns>whether there was a pragma found</returns>
		private bool checkForAndRemovePragma( StreamReader sr, string currentWord )
		{
			bool hadPragma = true;
			int eof = 0;
			int startLine = _currentLine;
			if( currentWord.Equals( "#pragma" ) )
			{
				char nextChar;
				while( GetNextChar( sr, out nextChar ) != -1 )
				{
					if( nextChar == '\n' )
					{
						eof = 1;
						break;
					}
				}
				if( eof != 1 )
				{
					throw new PredBase.Exceptions.EOFException("Got EOF while removing pragma.\n" + 
						"Line Number: " + startLine.ToString() + "\n" );
				}
			}
			else
			{
				hadPragma = false;
			}
			return hadPragma;
		}
		/// <summary>
		/// This function will check to see if we are in a module.
		/// </summary>
		/// <param name="sr">the StreamReader</param>
		/// <param name="consumedChar">this char is placed upon return.  This char is consumed from the file, and
		/// therefore may be valuable to tell the calling function</param>
		/// <returns>whether this is truly a module or not (I know that wasn't too helpful)</returns>
		private bool checkForModule( StreamReader sr, out char consumedChar )
		{
			bool retValue = false;
#region description
			/*
			 This function will check for a module.  It returns a bool indicating whether
			 this is truly a module or not.
			*/
#endregion
			char nextC;
			int startLine = _currentLine;
			int eof = 0;
			while( GetNextChar( sr, out nextC ) != -1 )
			{
				// Only comments and whitespace are skipped here before the decision. A '{' means a
				// body follows. A ':' means an initializer list, so the scan runs to the '{' or
				// ';' that ends it. Any other character means this is not a definition.
				bool whatHappened;
				string comment;
				whatHappened = checkForAndRemoveComment( sr, nextC, out comment );
				if( !whatHappened )
				{
					if( isWhiteSpace( nextC ) )
					{
						continue;
					}
					//if we actually found the constructor call, this data should now be the semicolon
					//or the opening brace
					if( nextC.Equals( ':' ) )
					{
						// This loop skips quotes and literals as well, so "Foo() : s(\"{\") {"
						// stops at the real brace.
						int eof2 = 0;
						//already found ':', must found another, -OR- it will find the module
						while( GetNextChar( sr, out nextC ) != -1 )
						{
							whatHappened = checkForAndRemoveComment( sr, nextC, out comment );
							if( !whatHappened )
							{
								whatHappened = checkForAndRemoveQuote( sr, nextC, out comment );
								if( !whatHappened )
								{
									whatHappened = checkForAndRemoveCharLiteral( sr, nextC, out comment );
									if( !whatHappened )
									{
										if( nextC.Equals( '{' ) )
										{
											eof2 = 1;
											//make this module an interesting module
											retValue = true;
											break;
										}
										else if( nextC.Equals( ';' ) )
										{
											//just a bit of lame damage here
											eof2 = 1;
											break;
										}
									}
								}
							}
						}
						if( eof2 != 1 )
						{
							break;
						}
						eof = 1;
						break;
					}
					else if( nextC.Equals( '{' ) )
					{
						//make it interesting
						retValue = true;
						eof = 1;
						break;
					}
					else
					{
						eof = 1;
						break;
					}
				}
			}
			if( eof != 1 )
			{
				throw new PredBase.Exceptions.EOFException("Got EOF while checking for module.\n" + 
					"Line Number: " + startLine.ToString() + "\n" );
			}
			// consumedChar is the last character read. It is '{' when true is returned, otherwise
			// the character that ended the check.
			consumedChar = nextC;
			return retValue;
		}
		/// <summary>
		/// This function will get to the end parenthese.  If the function return, that means it has already taken one parenthese, and
		/// will find the end of the list
		/// </summary>
		/// <param name="sr">the StreamReader</param>
		private void getToEndParen( StreamReader sr )
		{
#region description
			/*
			 This function will get to the end parenthese. This function takes the open parenthese.  It should be called 
			 upon reaching the first open parenthese.  Note that this function will _not_ find parentheses inside 
			 quotes, string literals, or comments.
			*/
#endregion
			int parenCount = 1;
			char nextC;
			int startLine = _currentLine;
			string thrown;
			int eof = 0;
			while( GetNextChar( sr, out nextC ) != -1 )
			{
				bool whatHappened = false;
				whatHappened = checkForAndRemoveComment( sr, nextC, out thrown );
				if( !whatHappened )
				{
					whatHappened = checkForAndRemoveQuote( sr, nextC, out thrown );
					if( !whatHappened )
					{
						whatHappened = checkForAndRemoveCharLiteral( sr, nextC, out thrown );
						if( !whatHappened )
						{
							if( nextC.Equals( '(' ) )
							{
								parenCount++;
							}
							else if( nextC.Equals( ')' ) )
							{
								parenCount--;
							}
							if( parenCount == 0 )
							{
								eof = 1;
								break;
							}
						}
					}
				}
			}
			if( eof != 1 )
			{
				throw new PredBase.Exceptions.EOFException("Encountered EOF while trying to get closing paren.\n" + 
					"Line Number: " + startLine.ToString() + "\n");
			}
		}
		/// <summary>
		/// This function checks to see if the string we are passing is a valid word.  It checks s[0] to see if it is a letter
		/// or an underscore or a tilda(tilda is for destructors)
		/// after that it checks for characters being letters or digits, underscores, tildas, or colons.  The [s[0] is not checked, as that
		/// was already taken care of]
		/// </summary>
		/// <param name="s">Check the string s to see if it is valid</param>
		/// <returns>True if this is a valid word, else false</returns>
		private bool checkForValidWord( string s )
		{
			bool retValue = false;
			if( s.Length > 0 )
			{
				// A leading letter, '_' or '~' is allowed, so destructors like "~Foo" pass. Later
				// characters may also be digits or ':', so "Foo::Bar" passes. "Foo::operator="
				// fails on '='. An empty string gives false.
				if( Char.IsLetter( s, 0 ) || s[0] == '_' || s[0] == '~' )
				{
					retValue = true;
					char c;
					string leftover = s.Substring( 1 );
					for( int i = 0; i < leftover.Length; i++ )
					{
						c = leftover[i];
						if( !Char.IsLetterOrDigit( c ) && !c.Equals('_') && !c.Equals('~') && !c.Equals(':') )
						{
							retValue = false;
							break;
						}
					}
				}
			}
			return retValue;
		}

		/// <summary>
		/// This function removes any ampersand (&amp;) or star (*) characters  at the beginning of the
		/// word, as these characters are valid in function names
		/// </summary>
		/// <param name="s">check this string for &amp; or *</param>
		/// <returns>the string with the &amp; or * removed from the beginning of the word</returns>

		private string removeSpecial( string s )
		{
			string retValue = s;
			// The string must not be empty; the only caller checks curWord.Length first. Only one
			// leading '*' or '&' is removed, so "**p" becomes "*p" and then fails
			// checkForValidWord.
			if( s[0].Equals( '*' ) || s[0].Equals( '&' ) )
			{
				retValue = s.Substring( 1 );
			}
			return retValue;
		}
		/// <summary>
		/// This function does all the work of the actual tokenizing, ripping through the file
		/// </summary>
		public void ParseFile()
		{
			// '\0' means no character is waiting; any other value is handled before the next read,
			// so a character consumed by checkForModule gets reprocessed.
			StreamReader sr = null; // Declare a stream reader to read through the file to be tokenized
			char nextC;//The next character to be found
			string curWord = "";//The current word we are looking at
			string potWord = "";//A potential word (that is, a word that could be the next function)
			string potParams = "";//The parameter list of the potential word (for overloaded functions)
			char pushedChar = '\0'; // used to save a character when we find a colon as the last character
			// The reader is opened before the try, so if opening fails, the finally block never
			// runs with a null reader.
			sr = new StreamReader( _file.FullName );//Open up a new stream
			try
			{
				for( ; ; )
				{
					if( pushedChar == '\0' )
					{
						if( GetNextChar( sr, out nextC ) == -1 )
						{
							break;
						}
					}
					else
					{
						nextC = pushedChar;
						pushedChar = '\0';
					}
					bool whatHappened = false; //bool is set to true if remainder of comment, quote, or literal is removed
					string thrown; //used for throwing away the comment
					//remove a comment
					whatHappened = checkForAndRemoveComment( sr, nextC, out thrown );
					if( !whatHappened )
					{
						whatHappened = checkForAndRemoveQuote( sr, nextC, out thrown );
						if( !whatHappened )
						{
							whatHappened = checkForAndRemoveCharLiteral( sr, nextC, out thrown );
							if( !whatHappened )
							{
#region Break Out (Possible Function Name Check
								whatHappened = checkForBreakingChar( nextC );
								if( whatHappened )
								{
									//check if there is anything in currentWord
									if( potWord.Length != 0 )
									{
#region Extraneous Comment Block
										// Any stored entries should be killed by a pragma, as pragma is a special key word that should 
										// DIE!!!
#endregion										
										whatHappened = checkForAndRemovePragma( sr, potWord );
										if( whatHappened )
										{
											//cut off the pragma
											curWord = "";
											potWord = "";
										}
										else
										{
											curWord = potWord;
											potWord = "";
										}
									}
								}
								else if( nextC.Equals('(') )
								{
									//clear the word out, since it really wasn't a prototype
									//wait just a minute, it was a possible prototype, see if it is an overloaded function
									if( potWord.Length > 0 )
									{
										curWord = potWord;
										potWord = "";
									}
									// A reserved word before '(' (if, while, sizeof, return) means
									// a call or statement, not a definition. Its parenthesised
									// part is skipped by getToEndParen, so "if (foo(x))" never
									// records foo.
									if( curWord.Length > 0 && !isReservedWord( curWord ) )
									{
										potParams = getParameterList( sr );
										//now check for a module, so we can add, but don't throw away one of the chars
										whatHappened = checkForModule( sr, out pushedChar );
										//take out any ampersands at the beginning
										curWord = removeSpecial( curWord );
										//check for a valid word
										bool isValidWord = checkForValidWord( curWord );
										//if it was truly a module
										if( whatHappened && isValidWord != false )
										{
#region copy out the next couple of remaining characters to find the end brace for the module
											// The '{' that checkForModule consumed starts the
											// body, so braceCount begins at 1.
											string moduleData = "{";
											int braceCount = 1;
											int startLine = _currentLine;
											int eof = 0;
											//keep count until we reach the end of this module
											while( braceCount != 0 )
											{
												eof = GetNextChar( sr, out nextC );
												if( eof == -1 )
												{
													throw new PredBase.Exceptions.EOFException("Got EOF while retrieving module data.\n" + 
														"Line Number: " + startLine.ToString() + "\n" );
												}
												string commentHolder;
												// Comments, strings and character literals are
												// copied into the body unchanged, and braces inside
												// them are not counted. So "{ s = \"}\"; }" ends at
												// the last brace.
												if( checkForAndRemoveComment( sr, nextC, out commentHolder ) )
												{
													moduleData += commentHolder;
												}
												else if( checkForAndRemoveQuote( sr, nextC, out commentHolder ) )
												{
													moduleData += commentHolder;
												}
												else if( checkForAndRemoveCharLiteral( sr, nextC, out commentHolder ) )
												{
													moduleData += commentHolder;
												}
												else
												{
													if( nextC.Equals('{') )
													{
														braceCount++;
													}
													else if( nextC.Equals('}') )
													{
														braceCount--;
													}
													moduleData += nextC;
												}
											}
#endregion
											// The name joins the word and its parameter list, for
											// example "Foo::Bar" + "(int a)" gives "Foo::Bar(int
											// a)". Overloads therefore get different names.
											ModuleInfo tempMo = new ModuleInfo( curWord + potParams, moduleData, _file.FullName);
											//we actually did find an entry, so push it
											_moduleList.Add( tempMo );
											//We have to clear this out here, because otherwise we will artificially create lots of
											//new modules, which we want to avoid
											curWord = "";
											potWord = "";
											//set the char of consumption
											pushedChar = '\0';
										}
										else
										{
											//if we didn't have a module, we have to totally clear all the slots
											curWord = "";
											potWord = "";
										}
									}
									else
									{
#region get to the closing parenthese
										/* 
										 get to the closing parenthese.
										*/
#endregion
										getToEndParen( sr );
										//we found a case of "(" and "ReservedWord" within 1 charachter,or we found a 
										//matching opening paren
										curWord = "";
										potWord = "";
									}
								}
								else
								{
									// Every character that is not a breaking character goes into
									// the word, including punctuation. "a=f(1);" builds "a=f", and
									// checkForValidWord later rejects it.
									potWord += nextC; // append on the next Char
								}
#endregion
							}
						}
					}
				}
			}
			catch( System.Exception e )
			{
				throw e;
			}
			finally
			{
				//we need to be able to close this out
				sr.Close();//close up the StreamReader
			}
		}
	}
}
