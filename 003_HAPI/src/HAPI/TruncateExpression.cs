using System.Security.Permissions;
using System.Runtime.InteropServices;
using System;
namespace HAPI
{
	/// <summary>
	/// Class for representing the a truncated distribution.
	/// </summary>
	[Guid("11417c7d-dcfb-f5c5-190b-cb791c4bbe5c")]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class TruncateExpression : CompositeExpression
	{
		/// <summary>
		/// Takes an argument list already built; it holds two or three arguments.
		/// </summary>
		internal TruncateExpression(ExpressionList arguments)
			: base(arguments)
		{
		}

		/// <summary>
		/// Bounds are passed around the distribution: low first, then the distribution, then high.
		/// </summary>
		internal TruncateExpression(Expression low, Expression distribution, Expression high)
			: base(new ExpressionList(low, distribution, high))
		{
		}

		/// <summary>
		/// Both the two- and three-argument forms report the same truncation operator.
		/// </summary>
		public override Expression.Operator GetOperator()
		{
			Expression.Operator a = Expression.Operator.H_OPERATOR_TRUNCATE;
			return a;
		}

		/// <summary>
		/// This function is for private use only.
		/// </summary>
		internal TruncateExpression(Expression a, Expression b)
			: base(new ExpressionList(a, b))
		{
		}

	}
}
