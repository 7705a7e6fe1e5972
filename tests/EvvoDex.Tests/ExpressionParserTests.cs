using EvvoDex.Library.ExpressionParser;
using Xunit;

namespace EvvoDex.Tests
{
    public class ExpressionParserTests
    {
        /// <summary>
        /// Setting Expression and then reading Answer evaluates the text. The parser's error flag
        /// must agree with the flag on the answer it returned.
        /// </summary>
        private static ExpressionParser Parse(string expression)
        {
            var parser = new ExpressionParser();
            parser.Expression = expression;
            EasyVariant answer = parser.Answer;
            Assert.Equal(parser.isError, answer.isError);
            return parser;
        }

        [Theory]
        [InlineData("1+2*3", "7")]
        [InlineData("(1+2)*3", "9")]
        [InlineData("10-4-3", "3")]
        [InlineData("7/2", "3.5")]
        [InlineData("7%4", "3")]
        public void NumericPrecedenceAndParentheses(string expression, string expected)
        {
            var parser = Parse(expression);
            Assert.Equal(expected, parser.StrAnswer);
            Assert.False(parser.isError);
        }

        [Fact]
        public void TextValuesJoinAndFunctionsWork()
        {
            Assert.Equal("ab12", Parse("\"ab\" & 12").StrAnswer);
            Assert.Equal("2.5x", Parse("2.5 & \"x\"").StrAnswer);
            // MID counts from 1: in "abcdef", 3 characters from position 2 are "bcd".
            Assert.Equal("bcd", Parse("MID(\"abcdef\",2,3)").StrAnswer);
            // A doubled quote inside a string literal reads as one quote character.
            Assert.Equal("say \"hi\"", Parse("\"say \"\"hi\"\"\"").StrAnswer);
        }

        [Fact]
        public void MalformedExpressionSetsErrorNumberAndPosition()
        {
            var unclosed = Parse("(1+2");
            Assert.True(unclosed.isError);
            Assert.Equal(103, unclosed.ErrorNo);
            // CurPos is zero-based: 3 is the index of the last character of the four-character
            // "(1+2".
            Assert.Equal(3, unclosed.CurPos);

            var divideByZero = Parse("5/0");
            Assert.True(divideByZero.isError);
            Assert.Equal(102, divideByZero.ErrorNo);
            // Index 2 is the zero divisor: '5' is 0, '/' is 1, '0' is 2.
            Assert.Equal(2, divideByZero.CurPos);

            Assert.Equal(104, Parse("1+\"abc\"").ErrorNo);

            var unknown = Parse("NOSUCH(1)");
            Assert.True(unknown.isError);
            Assert.Equal(200, unknown.ErrorNo);

            var wrongCount = Parse("LEFT(\"abc\")");
            Assert.Equal(201, wrongCount.ErrorNo);
        }
    }
}
