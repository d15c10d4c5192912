/*
 * Adds code folding to a dynamic syntax language by turning curly brace tokens into outlining
 * nodes, so JSON objects shown in the editor can be collapsed.
 */
using ActiproSoftware.SyntaxEditor;
using ActiproSoftware.SyntaxEditor.Addons.Dynamic;

namespace OutlookSyncDb.SyntaxEditor.Languages
{
    public class JsonDynamicSyntaxLanguage : DynamicOutliningSyntaxLanguage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="JsonDynamicSyntaxLanguage"/> class.
        /// </summary>
        public JsonDynamicSyntaxLanguage() : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="JsonDynamicSyntaxLanguage"/> class.
        /// </summary>
        /// <param name="key">The language key.</param>
        /// <param name="secure">Whether the syntax language should be a secure language.</param>
        public JsonDynamicSyntaxLanguage(string key, bool secure) : base(key, secure)
        {
        }

        /// <summary>
        /// See the <see cref="IOutliningSyntaxLanguage.GetTokenOutliningAction"/> member.
        /// </summary>
        public override void GetTokenOutliningAction(TokenStream tokenStream, ref string outliningKey, ref OutliningNodeAction tokenAction)
        {
            // Only the next token is looked at. Open braces start a node and close braces end one
            // under the shared key CodeBlock, so nested objects fold as nested blocks. Any other
            // token leaves both ref arguments as they came in. The keys compared here must match
            // the token keys the language's lexer gives.
            switch (tokenStream.Peek().Key)
            {
                case "OpenCurlyBraceToken":
                    outliningKey = "CodeBlock";
                    tokenAction = OutliningNodeAction.Start;
                    break;
                case "CloseCurlyBraceToken":
                    outliningKey = "CodeBlock";
                    tokenAction = OutliningNodeAction.End;
                    break;
            }
        }
    }
}
