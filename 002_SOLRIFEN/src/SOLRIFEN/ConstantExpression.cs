namespace SOLRIFEN
{
    /// <summary>
    /// This is an abstract class implementing expressions resulting in a constant.
    /// </summary>
    public abstract class ConstantExpression : Expression
    {
        /// <summary>
        /// Constructs a constant expression.
        /// </summary>
        protected ConstantExpression()
            : base()
        {
        }
    }
}
