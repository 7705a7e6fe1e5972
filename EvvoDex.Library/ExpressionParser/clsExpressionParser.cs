/*
 * Evaluates a one-line formula string to a value held in an EasyVariant, which keeps a decimal
 * form and a text form side by side and converts one into the other only when that form is asked
 * for. ExpressionParser is a recursive-descent parser whose methods share one cursor (_curPos, _c,
 * _isEOL) over the expression's characters. Comparisons call string concatenation, which calls +
 * and -, which calls *, / and %, which calls parseFactor for numbers, quoted strings, parentheses
 * and function calls. Each level returns an EasyVariant and stops at the first error, whose code
 * and position travel up to Answer. Setting Expression rewinds the cursor, and Answer or StrAnswer
 * then parses once and caches the result.
 */
using System;
using System.Collections;
namespace EvvoDex.Library.ExpressionParser
{
	// ----------
	public class EasyVariant
		{
		// =============

		private bool _isError;
		/// <summary>
		/// Holds the position passed to SetError or the ErrorPos setter; Reset puts it back to 0.
		/// </summary>
		private int _errorpos;
		private int _errorNo;
		/// <summary>
		/// _TextOk and _NumericOk say which of _TextValue and _NumericValue is current; when a flag
		/// is false, its field is stale and the getter rebuilds it from the other form.
		/// </summary>
		private bool _TextOk = true;
		private bool _NumericOk = true;
		private decimal _NumericValue = 0.0M;
		private string _TextValue = "";
		/// <summary>
		/// Stays true until either value setter runs, so a freshly built variant counts as null
		/// even though it reads as 0 and ""; the binary operators reject a null right-hand operand.
		/// </summary>
		private bool _isNull = true;

		// ----------
		public EasyVariant()
			{
			Reset();
			}

		// ----------
		public void Reset()
			{
			// Clears both values and marks both forms current, so a reset variant reads as 0 and
			// "" without any conversion; the error flag and error number set by SetError are not
			// touched here.
			_NumericValue = 0.0M;
			_TextValue = "";
			_NumericOk = true;
			_TextOk = true;
			_isNull = true;
			_errorpos = 0;
			}

		// ----------
		public virtual bool isTextOk
			{
			// テキストがOKか
			get
				{ return _TextOk; }
			}

		// ----------
		public virtual bool isNumericOk
			{
			// 数値がOKか
			get
				{ return _NumericOk; }
			}

		// ----------
		public virtual decimal NumericValue
			{
			// 数値の取得
			get
				{
				// Text that has not been parsed yet is converted here by decimal.Parse under the
				// current culture; on success the number is cached and _NumericOk turns true, so
				// just reading this property can change isNumericOk, e.g. text "12" reads as 12
				// and afterwards counts as numeric.
				if ( _NumericOk == false )
					{
					try
						{
						_NumericValue = decimal.Parse( _TextValue );
						}
					catch ( Exception  )
						{
						// Unparsable text such as "abc" turns this variant into error 104 and the
						// getter returns 0 instead of throwing, so callers have to check isError
						// after the read.
						SetError( 104, 0 );
						return 0M;
						}
					
					_NumericOk = true;
					}
				return _NumericValue;
				}
			// 数値の設定
			set
				{
				// Storing a number makes the text form stale; TextValue rebuilds it on its next
				// read.
				_NumericValue = value;
				_NumericOk = true;
				_TextOk = false;
				isNull = false;
				}
			}

		// ----------
		public virtual string TextValue
			{
			// 文字列の取得
			get
				{
				if ( _TextOk == false )
					{
					// The full decimal is rendered, so 2.5 reads back as the text "2.5" and
					// matches NumericValue.
					_TextValue = _NumericValue.ToString();
					_TextOk = true;
					}
				return _TextValue;
				}
			// 文字列の設定
			set
				{
				// Storing text marks the number stale, so even text such as "5" is not numeric
				// until NumericValue is read and parses it.
				_TextValue = value;
				_NumericOk = false;
				_TextOk = true;
				isNull = false;
				}
			}

		// ----------
		public virtual bool isNull
			{
			// NULLか
			get
				{ return _isNull; }
			set
				{ _isNull = value ;}
			}

		// ----------
		public virtual bool isError
			{
			// エラーか
			get
				{ return _isError; }
			}

		// ----------
		public virtual int ErrorPos
			{
			// エラー位置
			get
				{ return _errorpos; }
			set
				{ _errorpos = value; }
			}

		// ----------
		public virtual int ErrorNo
			{
			// エラー番号の
			get
				{ return _errorNo; }
			}

		// ----------
		public virtual void SetError( int ErrNumber, int ErrorPos )
			{
			// エラーセット
			_isError = true;
			// Both forms are zeroed and marked stale, so isNumericOk is false afterwards, which
			// sends Answer down its text branch.
			_errorNo = ErrNumber;
			_NumericOk = false;
			_NumericValue = 0M;
			_TextOk = false;
			_TextValue = "";
			_errorpos = ErrorPos;
			}
		}
	// End class EasyVariant

	// ============================================================
	public class ExpressionParser
		{
		// -----------------
		private bool _isCalculated;
		/// <summary>
		/// Characters of the current expression and their count; every cursor move indexes this
		/// array, and only the Expression setter rebuilds it.
		/// </summary>
		private char [] _CharExp;
		private int _CharExpLen;
		/// <summary>
		/// Character under the cursor, or '\0' once the cursor has run past the end; the loop in
		/// parseTerm depends on '\0' matching no operator.
		/// </summary>
		private char _c;
		/// <summary>
		/// Index of _c during parsing; after evaluation Answer overwrites it with the result's
		/// error position.
		/// </summary>
		private int _curPos;
		/// <summary>
		/// Set when a move runs past the last character; only Reset clears it.
		/// </summary>
		private bool _isEOL;
		private int _errorno;
		private bool _isError;
		private string _expression = "";
		private string _strAnswer = "";
		/// <summary>
		/// Cached result, rebuilt by Answer while _isCalculated is false.
		/// </summary>
		private EasyVariant _answer = new EasyVariant();


		// ------------------
		public virtual string Expression
			{
			// 式の取得
			get
				{
				return _expression;
				}
			// 式のセット
			set
				{
				// Assigning the same text again keeps the cached answer; any different text clears
				// the cursor and cached result before the new characters are loaded.
				if ( value != _expression )
					{
					Reset();	// 初期化する
					_expression = value;
					_CharExp = _expression.ToCharArray();
					_CharExpLen = _CharExp.Length;
					// An empty expression has no element 0, so CurChar starts as '\0' and the
					// parse reports an error.
					_c = _CharExpLen > 0 ? _CharExp[0] : '\0';
					}
				}
			}
			// End Expression


		// ------------------
		public virtual void Reset()
			{
			// リセットする
			_expression = "";
			// Returns the cursor to index 0 and drops the cached answer, so the next Answer read
			// parses again from the start.
			_CharExpLen = 0;
			_curPos = 0;
			_c = '\0';
			_isCalculated = false ;
			_isEOL = false;
			_strAnswer = "";
			_answer = new EasyVariant();
			_isError = false;
			_errorno = 0;
			}

		// ------------------
		public virtual string StrAnswer
			{
			// Answer を取得する
			get
				{
				// Reading Answer is what runs the parse; the value read here is thrown away
				// because that getter fills _strAnswer as a side effect.
				if ( false == _isCalculated )
					{
					EasyVariant tmp;
					tmp = Answer ;
					}
				return _strAnswer;
				}
			}

		// ------------------
		public virtual EasyVariant Answer
			{
			// Answer を取得する
			get
				{
				// Parsing runs at most once per expression: the first read calls parseExpression,
				// and later reads return the cached variant until Expression changes or Reset
				// runs.
				if ( false == _isCalculated )
					{
					// 解析する
					_answer = parseExpression();

					_isError = _answer.isError;
					_errorno = _answer.ErrorNo;
					// The cursor is replaced by the error position, so after an error CurPos
					// points near the failing token; a result that never went through SetError
					// leaves it at 0.
					_curPos = _answer.ErrorPos;

					// A value that ended up numeric is shown with decimal's full ToString. For
					// example, 7/2 gives "3.5".
					if ( _answer.isNumericOk && ! isError )
						{
						_strAnswer = _answer.NumericValue.ToString();
						}
					else
						{
						// Text results, such as those from LEFT or a quoted literal, and every
						// error take this branch.
						_strAnswer = _answer.TextValue;
						}
					_isCalculated = true ;
					}
				return _answer;
				}
			}

		// ----------------
		char CurChar
			{
			// 現在の文字を取得する
			get
				{ return _c; }
			}

		// ----------------
		public int CurPos
			{
			// 現在位置
			get
				{ return _curPos ; }
			}

		// ----------------
		bool isEOL
			{
			// 終端に達したか
			get
				{ return _isEOL ; }
			}

		// ----------------
		public int ErrorNo
			{
			// エラー番号
			get
				{ return _errorno; }
			}

		// ------------------
		public bool isError
			{
			// エラー時に真
			get
				{ return _isError; }
			}


		// ---------------
		void CharPosNext()
			{
			// 次の文字のポインタをセットする
			_curPos++ ;
			// Past the last character the cursor stays on the final index but _c becomes '\0' and
			// _isEOL is set, so every loop that tests isEOL or CurChar stops; for "12", stepping
			// off the '2' leaves _curPos at 1.
			if ( _curPos >= _CharExpLen )
				{
				// 最後まで行ったので、終わり扱いとする
				_isEOL = true;
				_curPos = _CharExpLen - 1;
				_c = '\0';
				return;
				}
			_c =  _CharExp[_curPos];
			}

		// ---------------
		void CharPosBefore()
			{
			// 以前の文字
			_curPos-- ;
			if ( _curPos < 0 )
				{
				// 先頭より前には戻らない
				_curPos = 0;
				}
			_c =  _CharExp[_curPos];
			}

		// ---------------
		void CharPosNext( bool bSkipSpace )
			{
			// 次の文字のポインタをセットする（スキップスペース付き）
			if ( bSkipSpace )
				{
				// Always advances at least one character, then keeps going while the new character
				// is whitespace; at the end of input _c is '\0', which is not whitespace, so the
				// loop stops there too.
				CharPosNext() ;
				while ( isSkipChar( CurChar ) )
					{
					if ( isEOL )
						{
						break;
						}
					CharPosNext() ;
					}
				}
			else
				{
				CharPosNext() ;
				}
			}

		// ---------------
		public virtual  bool isSkipChar( char c )
			{
			// スキップ文字であれば真
			if ( c == ' ' ) 
				{
				// Only space, CR and LF count as whitespace; a tab is an ordinary character and
				// usually ends in a parse error. Being virtual, a derived parser can widen this
				// set.
				return true ;
				}
			if ( c == '\r' ) 
				{
				return true ;
				}
			if ( c == '\n' ) 
				{
				return true ;
				}
			return false ;
			}

		// ------------------
		EasyVariant parseExpression()
			{
			// 文字列全体の解釈
			EasyVariant result = new EasyVariant();
			// The whole input must be one comparison expression; if it returns without error but
			// characters remain, the input has trailing text, e.g. "1 2" stops after the 1 and
			// gets error 100 at index 2.
			result = parseCompareExpression();
			if ( result.isError == false  && isEOL == false  )
				{
				// 式のエラー検出
				result.SetError( 100 , CurPos );
				}
			return result;
			}

		// ------------------
		EasyVariant parseCompareExpression()
			{
			// 比較演算子の解釈(文字列式の後に「=」「<>」「>」「>=」「<」「<=」がついている場合は次のメソッドを実行する)
			EasyVariant result = new EasyVariant();

			// Every level skips leading whitespace on its own, so spaces are allowed before any
			// operand.
			if ( isSkipChar( CurChar ) )
				{
				CharPosNext( true );
				}
			

			// Comparisons bind loosest and chain left to right: each result is 1 or 0 and becomes
			// the left operand of the next test, so 3>2>1 evaluates 1>1 and gives 0.
			result = parseStrExpression();

			while ( isEOL == false )
				{
				EasyVariant result2 = new EasyVariant();

				// The second character of '>=', '<=' and '<>' is read without skipping whitespace,
				// so "> =" is not '>=': the '=' is then parsed as a number and fails with error
				// 104.
				if ( CurChar == '>' )
					{
					CharPosNext( );
					if ( isEOL == true )
						{
						// An operator at the very end of the input has no right operand and gets
						// error 101.
						result.SetError( 101, CurPos );
						break;
						}
					if ( CurChar == '=' )
						{
						CharPosNext( true );
						result2 = parseStrExpression();
						if ( result2.isError )
							{
							result = result2;
							break;
							}
						// A numeric comparison needs both sides still numeric; a side that came
						// from text, even "10", is compared with string.CompareTo, so "10">"9"
						// gives 0 while 10>9 gives 1.
						if ( result.isNumericOk && result2.isNumericOk )
							{
							if ( result.NumericValue >= result2.NumericValue )
								{
								// The outcome overwrites the left operand in place, which makes it
								// numeric whatever it held before.
								result.NumericValue = 1;
								}
							else
								{
								result.NumericValue = 0;
								}
							}
						else
							{
							if ( result.TextValue.CompareTo( result2.TextValue ) >= 0 )
								{
								result.NumericValue = 1;
								}
							else
								{
								result.NumericValue = 0;
								}
							}			
						}
					else
						{
						// After a bare '>' the cursor already sits on the right operand, so
						// whitespace there is skipped before parsing it.
						if ( isSkipChar( CurChar ) )
							{
							CharPosNext( true );
							}
						result2 = parseStrExpression();
						if ( result2.isError )
							{
							result = result2;
							break;
							}
						if ( result.isNumericOk && result2.isNumericOk )
							{
							if ( result.NumericValue > result2.NumericValue )
								{
								result.NumericValue = 1;
								}
							else
								{
								result.NumericValue = 0;
								}
							}
						else
							{
							if ( result.TextValue.CompareTo( result2.TextValue ) > 0 )
								{
								result.NumericValue = 1;
								}
							else
								{
								result.NumericValue = 0;
								}
							}					
						}
					}
				else if ( CurChar == '<' )
					{
					CharPosNext();
					if ( isEOL == true )
						{
						result.SetError( 101, CurPos );
						break;
						}
					if ( CurChar == '=' )
						{
						CharPosNext( true );
						result2 = parseStrExpression();
						if ( result2.isError )
							{
							result = result2;
							break;
							}
						if ( result.isNumericOk && result2.isNumericOk )
							{
							if ( result.NumericValue <= result2.NumericValue )
								{
								result.NumericValue = 1;
								}
							else
								{
								result.NumericValue = 0;
								}
							}
						else
							{
							if ( result.TextValue.CompareTo( result2.TextValue ) <= 0 )
								{
								result.NumericValue = 1;
								}
							else
								{
								result.NumericValue = 0;
								}
							}								
						}
					else if ( CurChar == '>' )
						{
						CharPosNext( true );
						result2 = parseStrExpression();
						if ( result2.isError )
							{
							result = result2;
							break;
							}
						if ( result.isNumericOk && result2.isNumericOk )
							{
							// '<>' gives 1 when the operands differ and 0 when they are equal, the
							// inverse of '='.
							if ( result.NumericValue == result2.NumericValue )
								{
								result.NumericValue = 0;
								}
							else
								{
								result.NumericValue = 1;
								}
							}
						else
							{
							if ( result.TextValue.CompareTo( result2.TextValue ) == 0 )
								{
								result.NumericValue = 0;
								}
							else
								{
								result.NumericValue = 1;
								}
							}								
						}
					else
						{
						if ( isSkipChar( CurChar ) )
							{
							CharPosNext( true );
							}
						result2 = parseStrExpression();
						if ( result2.isError )
							{
							result = result2;
							break;
							}
						if ( result.isNumericOk && result2.isNumericOk )
							{
							if ( result.NumericValue < result2.NumericValue )
								{
								result.NumericValue = 1;
								}
							else
								{
								result.NumericValue = 0;
								}
							}
						else
							{
							if ( result.TextValue.CompareTo( result2.TextValue ) < 0 )
								{
								result.NumericValue = 1;
								}
							else
								{
								result.NumericValue = 0;
								}
							}								
						}
					}
				else if ( CurChar == '=' )
					{
					// A single '=' is an equality test that yields 1 or 0; nothing is assigned.
					CharPosNext( true );
					result2 = parseStrExpression();
					if ( result2.isError )
						{
						result = result2;
						break;
						}
					if ( result.isNumericOk && result2.isNumericOk )
						{
						if ( result.NumericValue == result2.NumericValue )
							{
							result.NumericValue = 1;
							}
						else
							{
							result.NumericValue = 0;
							}
						}
					else
						{
						if ( result.TextValue.CompareTo( result2.TextValue ) == 0 )
							{
							result.NumericValue = 1;
							}
						else
							{
							result.NumericValue = 0;
							}
						}		
					}
				else
					{
					// Any other character ends the chain and is left for the caller, such as ')'
					// closing a group or the separator after a function argument.
					break;
					}
				}
		
			if ( isSkipChar( CurChar ) )
				{
				CharPosNext( true );
				}
			
			return result;
			}


		// ------------------
		EasyVariant parseStrExpression()
			{
			// 文字列式の解釈
			EasyVariant result = new EasyVariant();

			if ( isSkipChar( CurChar ) )
				{
				CharPosNext( true );
				}

			result = parseMathExpression() ;

			// The & operator appends text. A numeric left side becomes text with its fraction
			// kept: 2.5&"x" gives "2.5x".
			while ( ( CurChar == '&' ) && ( isEOL == false ) )
				{
				CharPosNext( true ) ;
				
				EasyVariant result1;
				result1 = parseMathExpression();
				
				if ( result1.isError )
					{
					result = result1;
					break;
					}

				// A right operand that never received a value, such as the empty literal "", is
				// still null and raises error 101 instead of appending nothing.
				if ( result1.isNull )
					{
					result.SetError( 101 , CurPos );
					break;
					}

				// Reading TextValue renders a numeric left side as text, and the assignment leaves
				// the result as text, so a later comparison against it uses text ordering.
				result.TextValue += result1.TextValue;
				}

			return result;
			}


		// ------------------
		EasyVariant parseMathExpression()
			{
			// 数式の解釈
			EasyVariant result = new EasyVariant();

			if ( isSkipChar( CurChar ) )
				{
				CharPosNext( true );
				}

			// Addition and subtraction run left to right, so 10-3-2 gives 5.
			result = parseTerm();

			while ( isEOL == false )
				{
				if ( CurChar == '+' )
					{
					CharPosNext( true );
					EasyVariant result1;
					result1 = parseTerm();
					
					if ( result1.isError )
						{
						result = result1;
						// The error keeps its code, but its position is moved to the cursor, which
						// by now lies past the failing operand.
						result.ErrorPos = CurPos ;
						break;
						}

					if ( result1.isNull )
						{
						result.SetError( 101 , CurPos );
						break;
						}

					// Arithmetic on text operands parses them on demand. Non-numeric text turns
					// the operand into error 104 inside NumericValue, and that error is returned.
					decimal addValue = result1.NumericValue ;
					if ( result1.isError )
						{
						result = result1;
						result.ErrorPos = CurPos ;
						break;
						}
					// The getter on the left side parses text as well, so "2"+3 gives 5.
					result.NumericValue += addValue ;
					}
				else if ( CurChar == '-' )
					{
					CharPosNext( true );
					EasyVariant result1;
					result1 = parseTerm();
					
					if ( result1.isError )
						{
						result = result1;
						result.ErrorPos = CurPos ;
						break;
						}

					if ( result1.isNull )
						{
						result.SetError( 101 , CurPos );
						break;
						}

					decimal subValue = result1.NumericValue ;
					if ( result1.isError )
						{
						result = result1;
						result.ErrorPos = CurPos ;
						break;
						}
					result.NumericValue -= subValue ;
					}
				else
					{
					break;
					}
				}

			return result;
			}


		// ------------------
		EasyVariant parseTerm()
			{
			// 項の解釈
			EasyVariant result = new EasyVariant();

			// Multiplication, division and remainder bind tighter than + and -, so 2+3*4 gives 14,
			// and they run left to right, so 8/2*2 gives 8.
			if ( isSkipChar( CurChar ) )
				{
				CharPosNext( true );
				}

			result = parseFactor();

			while ( true )
				{
				// The loop has no end test of its own; at the end of input CurChar is '\0' and
				// falls through to the final break.
				if ( CurChar == '*' )
					{
					// かけ算の処理
					CharPosNext( true );
					EasyVariant result1;
					result1 = parseFactor();
					
					if ( result1.isError )
						{
						result = result1;
						result.ErrorPos = CurPos ;
						break;
						}

					if ( result1.isNull )
						{
						result.SetError( 101 , CurPos );
						break;
						}

					decimal mulValue = result1.NumericValue ;
					if ( result1.isError )
						{
						result = result1;
						result.ErrorPos = CurPos ;
						break;
						}
					result.NumericValue *= mulValue ;
					}
				else if ( CurChar == '/' )
					{
					// わり算の処理
					CharPosNext( true );
					EasyVariant result1;
					result1 = parseFactor();
					
					if ( result1.isError )
						{
						result = result1;
						result.ErrorPos = CurPos ;
						break;
						}

					if ( result1.isNull )
						{
						result.SetError( 101 , CurPos );
						break;
						}
					// A zero divisor is caught before dividing and reported as error 102 instead
					// of letting decimal throw; a text divisor that cannot be parsed reads as 0
					// and lands here too.
					if ( result1.NumericValue == 0.0M )
						{
						result.SetError( 102 , CurPos );
						break;
						}

					// Division is decimal, so 1/3 keeps 28 digits: 0.3333333333333333333333333333.
					result.NumericValue /= result1.NumericValue ;
					}
				else if ( CurChar == '%' )
					{
					// あまり算の処理
					CharPosNext( true );
					EasyVariant result1;
					result1 = parseFactor();
					
					if ( result1.isError )
						{
						result = result1;
						result.ErrorPos = CurPos ;
						break;
						}

					if ( result1.isNull )
						{
						result.SetError( 101 , CurPos );
						break;
						}
					if ( result1.NumericValue == 0.0M )
						{
						result.SetError( 102 , CurPos );
						break;
						}

					// The remainder takes the sign of the left operand: -7%3 gives -1, and 7.5%2
					// gives 1.5.
					result.NumericValue %= result1.NumericValue ;
					}
				else
					{
					// それ以外は終わり
					break;
					}
				}
			return result;
			}


		// ------------------
		EasyVariant parseFactor()
			{
			// FACTOR の解釈
			EasyVariant result = new EasyVariant();
			if ( isSkipChar( CurChar ) )
				{
				CharPosNext( true );
				}

			// A letter starts a name, a double quote starts a string, and '(' starts a nested full
			// expression; anything else must be a number, possibly with a sign.
			if ( isAlpha( CurChar )  )
				{
				// 英字から始まる場合は、関数か定数
				result = parseFunctionOrConstant();
				}
			else if ( CurChar == '"' )
				{
				// 文字列
				CharPosNext() ;
				// The opening quote was stepped over without skipping whitespace, so leading
				// spaces inside the literal are kept.
				result = parseString();
				}
			else if ( CurChar == '(' )
				{
				// ( の場合
				CharPosNext( true );

				// Inside parentheses the whole grammar applies again, so (2+3)*4 gives 20 and
				// (1<2)+1 gives 2.
				result = parseCompareExpression() ;
				if ( result.isError )
					{
					// エラーを探す
					return result;
					}

				// A missing closing parenthesis is error 103 at the position where ')' was
				// expected.
				if ( CurChar != ')' )
					{
					result.SetError( 103 , CurPos );
					return result;
					}
				// ) を読み飛ばす
				CharPosNext( true );
				}
			else
				{
				// 数値かも
				result = parseNumeric();
				}

			return result ;
			}


		// ------------------
		EasyVariant parseFunctionOrConstant( )
			{
			EasyVariant result = new EasyVariant();
		
			// 開始位置の退避
			int starPos = CurPos;
			
			// 関数名か定数名
			EasyVariant result2 = new EasyVariant();
			// The name is read in full first; if '(' follows, possibly after whitespace, it is a
			// function call, otherwise a constant.
			result2 = getToken();
			if ( result2.isError )
				{
				return result2;
				}

			if ( isSkipChar( CurChar ) )
				{
				CharPosNext( true );
				}

			//　関数のとき
			if ( CurChar == '(' )
				{
				// 引数リスト
				ArrayList ArgumentList = new ArrayList();
				
				// 引数リストの作成
				EasyVariant result3 = new EasyVariant();

				// Each pass steps over the current character, '(' on the first pass and whatever
				// follows the previous argument after that, then parses one argument as a full
				// comparison expression. All arguments are evaluated before the function runs, and
				// an empty list such as LEFT() parses ')' as a number and fails with error 104.
				while ( CurChar != ')' && isEOL == false )
					{
					CharPosNext( true );

					result3 = parseCompareExpression();
					if ( result3.isError )
						{
						result = result3;
						return result;
						}
					ArgumentList.Add( result3 );
					}

				// Running out of input before ')' is error 103.
				if ( CurChar != ')' )
					{
					result.SetError( 103 , CurPos );
					return result;
					}
				// ) をよみとばす
				CharPosNext( true );
				//関数の計算
				result = calcFunction( result2.TextValue , ArgumentList, starPos );
				}
			else
				{
				// 定数の場合
				result = calcConstant( result2.TextValue , starPos );
				}
			return result;
			}

		// ------------------
		EasyVariant parseString()
			{
			// 文字列の解釈、文字列導入部の「" 」は取り去ってから呼び出すこと
			EasyVariant result = new EasyVariant();
			// Stays false unless a closing quote is found, so an unterminated literal such as "abc
			// gets error 104.
			bool LastMark = false;
			while ( isEOL == false )
				{
				if ( CurChar == '"' )
					{
					CharPosNext();
					if ( isEOL == true )
						{
						LastMark = true;
						break;
						}
					// Two quotes in a row stand for one quote character, so "a""b" yields a"b; the
					// step at the bottom of the loop then moves past the second quote.
					if ( CurChar == '"' )
						{
						// "" で "に置き換える
						result.TextValue += "\"";
						}
					else 
						{
						// 文字列終わり
						if ( isSkipChar( CurChar ) )
							{
							// Whitespace after the closing quote is skipped so the caller sees the
							// next operator directly.
							CharPosNext( true );
							}
						LastMark = true;
						break;
						}
					}
				else
					{
					// それ以外は普通に足していく
					result.TextValue += CurChar.ToString();
					}
				CharPosNext();
				}
			if ( LastMark == false)
				{
				result.SetError( 104 , CurPos );
				}
			return result;
			}

		// ------------------
		EasyVariant parseNumeric()
			{
			// 数値の解釈
			EasyVariant result = new EasyVariant();
			// A sign must be followed directly by a digit or '.', so "- 2" fails with 104. A sign
			// reached here is unary, as in 3*-2 giving -6, because binary + and - are consumed
			// earlier by parseMathExpression.
			if ( CurChar == '+' )
				{
				CharPosNext();
				if ( "1234567890.".IndexOf(CurChar,0) >= 0 )
					{
					result = getTokenNumeric();
					}
				else
					{
					result.SetError( 104 , CurPos );
					}
				}
			else if ( CurChar == '-' )
				{
				CharPosNext();
				if ( "1234567890.".IndexOf(CurChar,0) >= 0 )
					{
					result = getTokenNumeric();
					if ( result.isError == false  )
						{
						// Negation is applied after the digits are parsed, so -0.5 is read as 0.5
						// and multiplied by -1.
						result.NumericValue = -1M * result.NumericValue ;
						}
					}
				else
					{
					result.SetError( 104 , CurPos );
					}
				}
			else if ( "1234567890.".IndexOf(CurChar,0) >= 0 )
				{
				result = getTokenNumeric();
				}
			else
				{
				result.SetError( 104 , CurPos );
				}
			return result;
			}

		// ------------------
		EasyVariant getToken()
			{
			// 項目部分の取得
			EasyVariant result = new EasyVariant();
   
			// Collects letters and digits; parseFactor only gets here on a letter, so A1 is one
			// name while an underscore ends it.
			while ( ( isAlphaNumeric( CurChar ) == true ) && ( isEOL == false ) )
				{
				result.TextValue += CurChar.ToString() ;
				CharPosNext() ;
				}

			// Whitespace after the name is skipped, so "LEFT (" is still seen as a call.
			if ( isEOL == false )
				{
				if ( isSkipChar( CurChar ) )
					{
					CharPosNext( true );
					}
				}
			return result;
			}

		// ------------------
		EasyVariant getTokenNumeric()
			{
			// 数値の項目の取得
			EasyVariant result = new EasyVariant();
			string tmpStr = "";

			// Digits and dots are gathered without checking their order; the parse below rejects
			// text such as "1.2.3" or a lone "." with error 104.
			while ( ( "1234567890.".IndexOf(CurChar,0) >= 0 ) && ( isEOL == false ) )
				{
				tmpStr += CurChar.ToString() ;
				CharPosNext() ;
				}

			try
				{
				// decimal.Parse uses the invariant culture, so '.' is always the decimal point
				// whatever the machine's settings.
				result.NumericValue = decimal.Parse( tmpStr, System.Globalization.CultureInfo.InvariantCulture );
				}
			catch ( Exception  )
				{
				result.SetError( 104 , CurPos );
				return result;
				}

			if ( isSkipChar( CurChar ) )
				{
				CharPosNext( true );
				}
			return result;
			}

		// ----------
		bool isAlpha( char ch )
			{
			// アルファベットかのチェック
			if ( ch >= 'a' && ch <= 'z' ) 
				{
				return true ;
				}
         
			if ( ch >= 'A' && ch <= 'Z' ) 
				{
				return true ;
				}
			// Only ASCII A-Z and a-z pass; any other letter falls through to parseNumeric in
			// parseFactor and gets error 104.
			return false ;
			}

		// ----------
		bool isAlphaNumeric( char ch )
			{
			// 英数字かのチェック
			if ( ch >= 'a' && ch <= 'z' ) 
				{
				return true ;
				}
         
			if ( ch >= 'A' && ch <= 'Z' ) 
				{
				return true ;
				}

			if ( ch >= '0' && ch <= '9' ) 
				{
				return true ;
				}
			return false ;
			}

		// ------------------
		public virtual EasyVariant calcFunction( string functionName , ArrayList ArgumentList, int functionNamePos )
			{
			// 関数の実行
			string tmpUpper;
			EasyVariant result = new EasyVariant();
			// Names match case-insensitively through ToUpper, so left and LEFT are the same
			// function. Being virtual, a derived parser can add functions here. Each branch checks
			// the argument count first (error 201) and turns any exception inside it into error
			// 202 at the name's position.
			tmpUpper = functionName.ToUpper();
			switch ( tmpUpper )
				{
				// 文字列関数
				case "LEFT":
					try
						{
						if ( ArgumentList.Count != 2 )
							{
							result.SetError( 201 , functionNamePos );
							break;
							}
						string    strOrder;
						int       lngCount;
						
						strOrder = ((EasyVariant)ArgumentList[0]).TextValue;
						// The count is the decimal truncated by the int cast, so 2.9 takes two
						// characters; LEFT("abcde",2) gives "ab", a count longer than the text
						// returns the whole text, and a negative count makes Substring throw,
						// giving 202.
						lngCount = (int)((EasyVariant)ArgumentList[1]).NumericValue;
						
						if ( lngCount <= strOrder.Length )
							{
							strOrder	= strOrder.Substring( 0 , lngCount );
							}
						result.TextValue = strOrder ;
						}
					catch ( Exception  )
						{
						result.SetError( 202 , functionNamePos );
						break;
						}
					break;
				// 文字列関数
				case "RIGHT":
					try
						{
						if ( ArgumentList.Count != 2 )
							{
							result.SetError( 201 , functionNamePos );
							break;
							}
						string    strOrder;
						int       lngCount;
						
						strOrder		= ((EasyVariant)ArgumentList[0]).TextValue;
						lngCount		= (int)((EasyVariant)ArgumentList[1]).NumericValue;
						
						if ( lngCount <= strOrder.Length )
							{
							// Takes the last characters: RIGHT("abcde",2) starts at 5-2=3 and
							// returns "de".
							strOrder	= strOrder.Substring( strOrder.Length - lngCount  , lngCount );
							}
						result.TextValue = strOrder ;
						}
					catch ( Exception  )
						{
						result.SetError( 202 , functionNamePos );
						break;
						}
					break;
				// 文字列関数
				case "MID":
					try
						{
						if ( ArgumentList.Count != 3 )
							{
							result.SetError( 201 , functionNamePos );
							break;
							}
						string strOrder;
						int lngStart;
						int lngCount;
						
						strOrder			= ((EasyVariant)ArgumentList[0]).TextValue;
						// The start is 1-based and shifted to 0-based here. MID("abcde",2,3)
						// starts at 1 and returns "bcd"; MID("abcde",4,10) shrinks the count to
						// 5-3=2 and returns "de"; a start past the end returns empty text.
						lngStart			= (int)((EasyVariant)ArgumentList[1]).NumericValue - 1;
						lngCount			= (int)((EasyVariant)ArgumentList[2]).NumericValue;
						
						if ( lngStart <= strOrder.Length )
							{
							if ( lngStart + lngCount >= strOrder.Length )
								{
								lngCount			= strOrder.Length - lngStart ;
								}
							strOrder			= strOrder.Substring( lngStart, lngCount );
							}
						else
							{
							strOrder	= "";
							}
						result.TextValue = strOrder;
						}
					catch ( Exception  )
						{
						result.SetError( 202 , functionNamePos );
						break;
						}
					break;

				// 文字列置換関数
				case "REPLACE":
					try
						{
						if ( ArgumentList.Count != 3 )
							{
							result.SetError( 201 , functionNamePos );
							break;
							}
						string    strOrder;
						string    strOld;
						string    strNew;
						
						strOrder		= ((EasyVariant)ArgumentList[0]).TextValue;
						strOld			= ((EasyVariant)ArgumentList[1]).TextValue;
						strNew			= ((EasyVariant)ArgumentList[2]).TextValue;

						// string.Replace swaps every occurrence; an empty old text makes it throw,
						// which becomes error 202.
						strOrder		= strOrder.Replace( strOld, strNew );
						result.TextValue = strOrder;
						}
					catch ( Exception  )
						{
						result.SetError( 202 , functionNamePos );
						break;
						}
					break;

				// if関数
				case "IF":
					try
						{
						if ( ArgumentList.Count != 3 )
							{
							result.SetError( 201 , functionNamePos );
							break;
							}
						EasyVariant Source;
						Source = (EasyVariant)ArgumentList[0];
						// The condition is truncated to int, so 0.5 counts as false, and text that
						// is not a number reads as 0 and is false too. The chosen argument variant
						// is returned as is; since all arguments were evaluated earlier,
						// IF(1,2,1/0) still fails with 102.
						if ( (int)Source.NumericValue != 0  )
							{
							Source = (EasyVariant)ArgumentList[1];
							}
						else
							{
							Source = (EasyVariant)ArgumentList[2];
							}
						result =  Source;
						}
					catch ( Exception  )
						{
						result.SetError( 202 , functionNamePos );
						break;
						}
					break;

				// 西暦追加
				case "ADDYEARS":
					try
						{
						if ( ArgumentList.Count != 2 )
							{
							result.SetError( 201 , functionNamePos );
							break;
							}
						DateTime date1;
						int years;

						// The date text goes through DateTime.Parse under the current culture, the
						// count is truncated to int, and the result uses a fixed pattern whose '/'
						// and ':' are the current culture's separators; the other ADD functions
						// repeat these steps.
						date1 = DateTime.Parse( ((EasyVariant)ArgumentList[0]).TextValue );
						years = (int)((EasyVariant)ArgumentList[1]).NumericValue ;

						date1 = date1.AddYears( years );
						result.TextValue = date1.ToString( "yyyy/MM/dd HH:mm:ss.fffffff" );
						}
					catch ( Exception  )
						{
						result.SetError( 202 , functionNamePos );
						break;
						}
					break;

				// 月追加
				case "ADDMONTHS":
					try
						{
						if ( ArgumentList.Count != 2 )
							{
							result.SetError( 201 , functionNamePos );
							break;
							}
						DateTime date1;
						int months;

						date1 = DateTime.Parse( ((EasyVariant)ArgumentList[0]).TextValue );
						months = (int)((EasyVariant)ArgumentList[1]).NumericValue;

						// AddMonths keeps the day of month when it exists and otherwise uses the
						// last day, so the 31st plus one month in a 30-day month gives the 30th.
						date1 = date1.AddMonths( months );
						result.TextValue = date1.ToString( "yyyy/MM/dd HH:mm:ss.fffffff" );
						}
					catch ( Exception  )
						{
						result.SetError( 202 , functionNamePos );
						break;
						}
					break;

				// 日追加
				case "ADDDAYS":
					try
						{
						if ( ArgumentList.Count != 2 )
							{
							result.SetError( 201 , functionNamePos );
							break;
							}
						DateTime date1;
						int days;

						date1 = DateTime.Parse( ((EasyVariant)ArgumentList[0]).TextValue );
						days = (int)((EasyVariant)ArgumentList[1]).NumericValue;

						// ADDDAYS(d, 1.9) adds one day, because the int cast drops the fraction.
						date1 = date1.AddDays( days );
						result.TextValue = date1.ToString( "yyyy/MM/dd HH:mm:ss.fffffff" );
						}
					catch ( Exception  )
						{
						result.SetError( 202 , functionNamePos );
						break;
						}
					break;

				// 時間追加
				case "ADDHOURS":
					try
						{
						if ( ArgumentList.Count != 2 )
							{
							result.SetError( 201 , functionNamePos );
							break;
							}
						DateTime date1;
						int hours;

						date1 = DateTime.Parse( ((EasyVariant)ArgumentList[0]).TextValue )  ;
						hours = (int)((EasyVariant)ArgumentList[1]).NumericValue ;

						date1 = date1.AddHours( hours );
						result.TextValue = date1.ToString( "yyyy/MM/dd HH:mm:ss.fffffff" );
						}
					catch ( Exception  )
						{
						result.SetError( 202 , functionNamePos );
						break;
						}
					break;

				// 分追加
				case "ADDMINUTES":
					try
						{
						if ( ArgumentList.Count != 2 )
							{
							result.SetError( 201 , functionNamePos );
							break;
							}
						DateTime date1;
						int minuts;

						date1 = DateTime.Parse( ((EasyVariant)ArgumentList[0]).TextValue )  ;
						minuts = (int)((EasyVariant)ArgumentList[1]).NumericValue ;

						date1 = date1.AddMinutes( minuts );
						result.TextValue = date1.ToString( "yyyy/MM/dd HH:mm:ss.fffffff" );
						}
					catch ( Exception  )
						{
						result.SetError( 202 , functionNamePos );
						break;
						}
					break;

				// 秒追加
				case "ADDSECONDS":
					try
						{
						if ( ArgumentList.Count != 2 )
							{
							result.SetError( 201 , functionNamePos );
							break;
							}
						DateTime date1;
						int seconds;
						decimal tmpD ;
						
						date1 = DateTime.Parse( ((EasyVariant)ArgumentList[0]).TextValue );
						tmpD = ((EasyVariant)ArgumentList[1]).NumericValue ;
						seconds = (int)tmpD;

						// Unlike the other ADD functions, the full decimal is passed on through
						// double, so ADDSECONDS(d, 1.5) adds a second and a half.
						date1 = date1.AddSeconds( (double)tmpD );
						result.TextValue = date1.ToString( "yyyy/MM/dd HH:mm:ss.fffffff" );
						}
					catch ( Exception  )
						{
						result.SetError( 202 , functionNamePos );
						break;
						}
					break;

				// 日付フォーマット
				case "DATEFORMAT":
					try
						{
						// Takes two or three arguments; a non-zero third one switches the ja-JP
						// culture to the Japanese era calendar, otherwise the Gregorian calendar
						// is used.
						if ( ArgumentList.Count < 2 || ArgumentList.Count > 3 )
							{
							result.SetError( 201 , functionNamePos );
							break;
							}
						DateTime date1;
						string date1Format;
						bool isEmpire ;

						date1			= DateTime.Parse( ((EasyVariant)ArgumentList[0]).TextValue );
						date1Format		= ((EasyVariant)ArgumentList[1]).TextValue;
						isEmpire		= false;
						
						// 和暦フラグ
						if ( ArgumentList.Count == 3 )
							{
							if ( ((EasyVariant)ArgumentList[2]).NumericValue != 0.0M )
								{
								isEmpire = true;
								}
							}
						
						// カルチャーインフォの作成
						System.Globalization.CultureInfo japanCulture = new System.Globalization.CultureInfo("ja-JP", true );
						
						if ( isEmpire == true )
							{
							// 和暦
							japanCulture.DateTimeFormat.Calendar = new System.Globalization.JapaneseCalendar();
							}
						else
							{
							// 西暦
							japanCulture.DateTimeFormat.Calendar = new System.Globalization.GregorianCalendar();
							}

						// The second argument is a .NET date format string applied with the ja-JP
						// culture, so month and day names and, with the era calendar, era-based
						// years come from that culture.
						result.TextValue = date1.ToString( date1Format , japanCulture);
						}
					catch ( Exception  )
						{
						result.SetError( 202 , functionNamePos );
						break;
						}
					break;
			
			
				// フォーマット変更
				case "FORMAT":
					try
						{
						if ( ArgumentList.Count != 2 )
							{
							result.SetError( 201 , functionNamePos );
							break;
							}
						decimal currentvalue;
						EasyVariant argument;
						
						argument = (EasyVariant)ArgumentList[0];
						// A numeric first argument is used as is; text is parsed under the current
						// culture, and a failure there becomes 202.
						if ( argument.isNumericOk )
							{
							currentvalue = argument.NumericValue;
							}
						else
							{
							currentvalue = decimal.Parse( argument.TextValue );
							}
						argument = (EasyVariant)ArgumentList[1];
						string FormatString;
						FormatString = argument.TextValue;
						// The second argument is a .NET numeric format string; "0.00" turns 2.5
						// into 2.50 with the current culture's decimal separator.
						result.TextValue = currentvalue.ToString( FormatString );
						}
					catch ( Exception  )
						{
						result.SetError( 202 , functionNamePos );
						break;
						}
					break;

				// ほかにない場合
				default:
					// An unknown name gets error 200 at the start of the name.
					result.SetError( 200 , functionNamePos );
					break;				
				}
			return result;
			}
		// End calcFunction

		// ------------------
		public virtual EasyVariant calcConstant( string constantName, int constantPos  )
			{
			// 定数の計算
			string tmpUpper ;
			EasyVariant result = new EasyVariant();
			// No constant names are listed, so every name not followed by '(' ends in error 301
			// unless a derived parser overrides this virtual method.
			tmpUpper = constantName.ToUpper();
			switch ( tmpUpper )
				{
				// ほかにない場合
				default:
					result.SetError( 301 , constantPos );
					break;
				
				}
			return result;
			}
		}
	// End class ExpressionParser
	}
