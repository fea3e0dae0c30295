using System;
using System.Runtime.InteropServices;
using BayesNet.Interop;

namespace HAPI
{
	/// <summary>
	/// <c>ContinuousChanceNode</c> represents continuous chance nodes in Bayesian and decision networks.
	/// </summary>
	/// <example>
	/// The following code will create a new <c>ContinuousChanceNode</c> that will be part
	/// of the network <c>net</c>.
	/// <code>
	/// ContinuousChanceNode node = new ContinuousChanceNode(net);
	/// </code>
	/// </example>
	[Guid("24adcc45-8d93-5a27-5169-b0682e3f90fb"), ClassInterface(ClassInterfaceType.AutoDual)]
	public class ContinuousChanceNode : Node
	{
		#region Constructors

		/// <summary>
		/// Constructor for internal use only.
		/// </summary>
		internal unsafe ContinuousChanceNode(void* handle) 
			: base(handle)
		{}
		/// <summary>
		/// Constructs a new continuous chance node and adds it to the network.
		/// </summary>
		public ContinuousChanceNode(NetworkModel belongsTo) 
			: base(belongsTo, Callbacks.Constants.NodeCategory.Chance, Callbacks.Constants.NodeKind.Continuous, Callbacks.Constants.NodeSubtype.Labelled)
		{}

		#endregion Constructors

		#region Methods

		/// <summary>
		/// Return the experience table of the node.
		/// </summary>
		/// <returns>The experience table.</returns>
		public unsafe Table GetExperienceTable()
		{
			// The wrapper returned by Table.GetOrWrap comes from the native handle, so the table
			// stays tied to this node's native object.
			return Table.GetOrWrap(NativeBridge.GetTableHeaderHandle(GetNativeHandle()));
		}
		/// <summary>
		/// Return whether the node has an experience table.
		/// </summary>
		/// <returns>
		/// <code>true</code> if the experience table is present, <code>false</code> otherwise.
		/// </returns>
		/// <seealso cref="GetExperienceTable" />
		public new unsafe bool HasExperienceTable()
		{
			// The native integer result is turned into a bool by ExceptionIxsazo.CheckBoolean,
			// which also gets a chance to raise on a failure code.
			return ExceptionIxsazo.CheckBoolean(NativeBridge.NodeHasExperienceTable(GetNativeHandle()));
		}
		/// <summary>
		/// Return the category (<c>Node.H_CATEGORY_CHANCE</c>) of the node.
		/// </summary>
		public override Category GetCategory()
		{
			return Category.H_CATEGORY_CHANCE;
		}
		/// <summary>
		/// Return the kind (<c>Node.H_KIND_CONTINUOUS</c>) of the node.
		/// </summary>
		public override Kind GetKind()
		{
			return Kind.H_KIND_CONTINUOUS;
		}
		/// <summary>
		/// Return whether a value is set for a case.
		/// </summary>
		/// <param name="c">The case.</param>
		/// <returns>
		/// <code>true</code> if a value is set for the case, <code>false</code> otherwise.
		/// </returns>
		public unsafe bool CaseIsSet(long c)
		{
			// The case index is passed through IntegerConverter.prune before it goes to the native
			// call, as every index in this class is.
			return ExceptionIxsazo.CheckBoolean(NativeBridge.NodeCaseIsSet(GetNativeHandle(), IntegerConverter.prune(c)));
		}
		/// <summary>
		/// Enter evidence.
		/// </summary>
		/// <param name="value">The value.</param>
		public unsafe void EnterValue(double value)
		{
			// The native status code goes to ThrowException, so a failed entry surfaces as an
			// exception rather than a return value.
			ExceptionIxsazo.ThrowException(NativeBridge.EnterNodeValue(GetNativeHandle(), value));
		}
		/// <summary>
		/// Clear the entered value for a case.
		/// </summary>
		/// <param name="c">The case.</param>
		public unsafe void UnsetCase(long c)
		{
			ExceptionIxsazo.ThrowException(NativeBridge.UnsetNodeCase(GetNativeHandle(), IntegerConverter.prune(c)));
		}
		/// <summary>
		/// Retract the findings of the node.
		/// </summary>
		public new unsafe void RetractFindings()
		{
			ExceptionIxsazo.ThrowException(NativeBridge.RetractNodeFindings(GetNativeHandle()));
		}
		/// <summary>
		/// Return the alpha value for index <paramref name="i"/>.
		/// </summary>
		/// <param name="i">The index.</param>
		/// <returns>The alpha value for index <paramref name="i"/>.</returns>
		/// <seealso cref="SetAlpha(double,long)" />
		public unsafe double GetAlpha(long i)
		{
			double result = NativeBridge.GetNodeAlpha(GetNativeHandle(), IntegerConverter.prune(i));
			// The native call returns the value directly, so a result below zero is the only
			// failure signal checked here.
			ExceptionIxsazo.ThrowIfUnderZero(result);
			return result;
		}
		/// <summary>
		/// Return the beta value for index <paramref name="i"/> given a parent.
		/// </summary>
		/// <param name="parent">The parent.</param>
		/// <param name="i">The index.</param>
		/// <returns>The beta value for index <paramref name="i"/> given parent <paramref name="parent"/>.</returns>
		/// <seealso cref="SetBeta(double,ContinuousChanceNode,long)" />
		public unsafe double GetBeta(ContinuousChanceNode parent, long i)
		{
			// The parent is checked for null first, because GetNativeHandle is called on it below.
			ExceptionIxsazo.ThrowArgumentIsNull(parent);
			// The condition is negated, so this raises only when the parent is no longer alive.
			ExceptionIxsazo.ThrowArgumentNotAlive(!parent.IsAlive());
			// The parent's handle is passed with this node's, so the value belongs to this
			// particular parent and index pair.
			double result = NativeBridge.GetNodeBeta(GetNativeHandle(), parent.GetNativeHandle(), IntegerConverter.prune(i));
			ExceptionIxsazo.ThrowIfUnderZero(result);
			return result;
		}
		/// <summary>
		/// Return the entered value for a case.
		/// </summary>
		/// <param name="c">The case.</param>
		/// <returns>The value entered for case <paramref name="c"/>.</returns>
		/// <exception cref="ExceptionIxsazo">The value could not be retrieved.</exception>
		public unsafe double GetCaseValue(long c)
		{
			double result = NativeBridge.GetNodeCaseValue(GetNativeHandle(), IntegerConverter.prune(c));
			// The double result carries no status, so the error state is checked by a separate
			// call after the native call returns.
			ExceptionIxsazo.ThrowException();
			return result;
		}
		/// <summary>
		/// Return the distribution table.
		/// </summary>
		/// <returns>The distribution table.</returns>
		public unsafe Table GetDistribution()
		{
			// The distribution table is wrapped through the same GetOrWrap path as the experience
			// table.
			return Table.GetOrWrap(NativeBridge.GetNodeDistributionHandle(GetNativeHandle()));
		}
		/// <summary>
		/// Return the entered value of this node.
		/// </summary>
		/// <returns>The entered value.</returns>
		public unsafe double GetEnteredValue()
		{
			double result = NativeBridge.GetNodeEnteredValue(GetNativeHandle());
			ExceptionIxsazo.ThrowIfUnderZero(result);
			return result;
		}
		/// <summary>
		/// Return the gamma value for index <paramref name="i"/>.
		/// </summary>
		/// <param name="i">The index.</param>
		/// <returns>The gamma value for index <paramref name="i"/>.</returns>
		/// <seealso cref="SetGamma" />
		public unsafe double GetGamma(long i)
		{
			double result = NativeBridge.GetNodeGamma(GetNativeHandle(), IntegerConverter.prune(i));
			ExceptionIxsazo.ThrowIfUnderZero(result);
			return result;
		}
		/// <summary>
		/// Return the mean value of the node.
		/// </summary>
		/// <returns>The mean value.</returns>
		/// <seealso cref="GetVariance" />
		public unsafe double GetMean()
		{
			double result = NativeBridge.GetNodeMean(GetNativeHandle());
			ExceptionIxsazo.ThrowIfUnderZero(result);
			return result;
		}
		/// <summary>
		/// Return the propagated value.
		/// </summary>
		/// <returns>The propagated value.</returns>
		public unsafe double GetPropagatedValue()
		{
			double result = NativeBridge.GetNodePropagatedValue(GetNativeHandle());
			ExceptionIxsazo.ThrowIfUnderZero(result);
			return result;
		}
		/// <summary>
		/// Return the sampled value.
		/// </summary>
		/// <returns>The sampled value.</returns>
		public unsafe double GetSampledValue()
		{
			double result = NativeBridge.GetNodeSampledValue(GetNativeHandle());
			ExceptionIxsazo.ThrowIfUnderZero(result);
			return result;
		}
		/// <summary>
		/// Return the variance of the node.
		/// </summary>
		/// <returns>The variance.</returns>
		/// <seealso cref="GetMean" />
		public unsafe double GetVariance()
		{
			double result = NativeBridge.GetNodeVariance(GetNativeHandle());
			ExceptionIxsazo.ThrowIfUnderZero(result);
			return result;
		}
		/// <summary>
		/// Return the predicted mean value at time <paramref name="time"/>.
		/// </summary>
		/// <param name="time">The time.</param>
		/// <returns>The predicted mean value.</returns>
		/// <seealso cref="GetPredictedVariance" />
		public unsafe double GetPredictedMean(long time)
		{
			double result = NativeBridge.GetNodeStateWeight(GetNativeHandle(), IntegerConverter.prune(time));
			ExceptionIxsazo.ThrowIfUnderZero(result);
			return result;
		}
		/// <summary>
		/// Return the predicted variance at time <paramref name="time"/>.
		/// </summary>
		/// <param name="time">The time.</param>
		/// <returns>The predicted variance.</returns>
		/// <seealso cref="GetPredictedMean" />
		public unsafe double GetPredictedVariance(long time)
		{
			double result = NativeBridge.GetNodeStateDensity(GetNativeHandle(), IntegerConverter.prune(time));
			ExceptionIxsazo.ThrowIfUnderZero(result);
			return result;
		}
		/// <summary>
		/// Set the alpha value for index <paramref name="i"/>.
		/// </summary>
		/// <param name="alpha">The alpha value.</param>
		/// <param name="i">The index.</param>
		/// <seealso cref="GetAlpha" />
		/// <seealso cref="ExceptionIxsazo" />
		public unsafe void SetAlpha(double alpha, long i)
		{
			// The value comes before the index in this native call, which is the reverse of
			// SetCaseValue.
			ExceptionIxsazo.ThrowException(NativeBridge.SetNodeAlpha(GetNativeHandle(), alpha, IntegerConverter.prune(i)));
		}
		/// <summary>
		/// Set the beta value for index <paramref name="i"/> given a parent.
		/// </summary>
		/// <param name="beta">The beta value.</param>
		/// <param name="parent">The parent.</param>
		/// <param name="i">The index.</param>
		/// <seealso cref="GetBeta(ContinuousChanceNode,long)" />
		/// <seealso cref="ExceptionIxsazo" />
		public unsafe void SetBeta(double beta, ContinuousChanceNode parent, long i)
		{
			// The parent's native handle is taken directly here, so a dead parent makes
			// GetNativeHandle raise.
			ExceptionIxsazo.ThrowException(NativeBridge.SetNodeBeta(GetNativeHandle(), beta, parent.GetNativeHandle(), IntegerConverter.prune(i)));
		}
		/// <summary>
		/// Set the entered value for a case.
		/// </summary>
		/// <param name="c">The case.</param>
		/// <param name="value">The value to enter.</param>
		public unsafe void SetCaseValue(long c, double value)
		{
			// The case index comes before the value here, unlike the alpha, beta and gamma
			// setters.
			ExceptionIxsazo.ThrowException(NativeBridge.SetNodeCaseValue(GetNativeHandle(), IntegerConverter.prune(c), value));
		}
		/// <summary>
		/// Set the gamma value for index <paramref name="i"/>.
		/// </summary>
		/// <param name="gamma">The gamma value.</param>
		/// <param name="i">The index.</param>
		/// <seealso cref="GetGamma" />
		/// <seealso cref="ExceptionIxsazo" />
		public unsafe void SetGamma(double gamma, long i)
		{
			ExceptionIxsazo.ThrowException(NativeBridge.SetNodeGamma(GetNativeHandle(), gamma, IntegerConverter.prune(i)));
		}

		#endregion Methods
	}
}
