/*
 * Tests the JavaScript executor through the IScriptExecutor contract. They check that globals
 * persist between runs, that script errors are thrown from Run but yield a default from Evaluate,
 * and that .NET values and types can be reached from scripts.
 */
using System.Collections.Generic;
using Fentanix.RestUI.Core.Scripts;
using Xunit;

namespace Fentanix.RestUI.Scripts.Tests
{
    public class JavaScriptExecutorTests
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so script globals never carry over
        /// between tests.
        /// </summary>
        private readonly IScriptExecutor js = new JavaScriptExecutor();

        [Fact]
        public void RunKeepsGlobalsAndThrowsScriptErrors()
        {
            js.Run("var a = 2; function twice(x) { return x * 2; }");
            js.Run("var b = twice(a);");
            // JavaScript numbers come back as double, so twice(2) compares equal to 4.0.
            Assert.Equal(4.0, js.GetVariable<double>("b"));
            Assert.Throws<Jint.Runtime.JavaScriptException>(() => js.Run("throw new Error('x');"));
        }

        [Fact]
        public void EvaluateReturnsValueOrDefault()
        {
            Assert.Equal("ab", js.Evaluate<string>("'a' + 'b'"));
            Assert.Null(js.Evaluate<string>("throw new Error('x');"));
        }

        [Fact]
        public void SetVariableHandsValuesAndObjectsToScripts()
        {
            var list = new List<string>();
            js.SetVariable("n", 5);
            js.SetVariable("list", list);
            js.Run("list.Add('n=' + n);");
            Assert.Equal(new[] { "n=5" }, list);
        }

        [Fact]
        public void GetVariableReadsGlobalOrDefault()
        {
            js.Run("var s = 'hi';");
            Assert.Equal("hi", js.GetVariable<string>("s"));
            // Reading an undefined global yields default(double), 0.0, instead of throwing.
            Assert.Equal(0.0, js.GetVariable<double>("missing"));
        }

        [Fact]
        public void ScriptsReachDotNetTypes()
        {
            Assert.Equal(7.0, js.Evaluate<double>("System.Math.Max(3, 7)"));
        }
    }
}
