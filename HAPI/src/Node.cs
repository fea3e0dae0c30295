/*
 * Abstract base for managed wrappers of native network nodes. A native node is created or adopted
 * in a constructor, then Init wraps its pointer in an ObjectHandle, registers that handle in
 * HandleRegistry and stores the registry key on the native node, so FromNativeHandle can later
 * return the same wrapper instead of building a second one. When no key is stored,
 * FromNativeHandle picks the concrete wrapper from the native category, kind and subtype. Instance
 * methods reach the native node through GetNativeHandle, which throws once the handle is no longer
 * alive, and pass native status codes to ExceptionIxsazo.ThrowException.
 */
using HAPI;

using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using BayesNet.Interop;

#pragma warning disable 1591

namespace HAPI {
	/// <summary>
	/// Implements ICloneable through Clone, which duplicates the native node as well as the
	/// wrapper.
	/// </summary>
	[Guid ("14733449-ae81-860a-6a4d-bb825a6e8e4c")]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public abstract class Node : ICloneable {
		// Category enum
		// =====================================================================
		public enum Category {
			/// <summary>
			/// These values match the category switch in FromNativeHandle, where codes 5 to 9
			/// pick the function, instance, chance, decision and utility wrappers.
			/// </summary>
			H_CATEGORY_FUNCTION = 5,
			H_CATEGORY_INSTANCE = 6,
			H_CATEGORY_CHANCE   = 7,
			H_CATEGORY_DECISION = 8,
			H_CATEGORY_UTILITY  = 9
		}

		// H_Kind enum
		// =====================================================================
		public enum Kind {
			/// <summary>
			/// Kind values returned by GetKind; DiscreteNode reports H_KIND_DISCRETE.
			/// </summary>
			H_KIND_DISCRETE   = 0,
			H_KIND_CONTINUOUS = 1,
			H_KIND_OTHER      = -1
		}

		/// <summary>
		/// Link between this wrapper and its native pointer; HandleRegistry holds the same handle,
		/// IsAlive and user data read it, and the ObjectHandle constructor moves it from one
		/// wrapper to another.
		/// </summary>
		internal Callbacks.ObjectHandle Handle;
		
		// <methods>

		public abstract Category GetCategory();

		public abstract Kind GetKind();
		
		//Constructor only available to MyClass
		// =====================================================================
		internal Node () {}

		/// <summary>
		/// Native calls go through here, so using a node whose handle is no longer alive throws
		/// ExceptionObjectNotAlive instead of handing a stale pointer to native code.
		/// </summary>
		internal unsafe void* GetNativeHandle() {
			if (!IsAlive ()) throw new ExceptionObjectNotAlive();
			return Handle.GetPointer();
		}
		
		// Native handle getter (without exceptions, returns null if argument is null)
		// =====================================================================
		internal unsafe static void* NativeHandleOrZero (Node node) {
			// For optional node arguments: null gives a null pointer, but a non-null node that is
			// not alive still throws.
			return (node == null) ? null : node.GetNativeHandle();
		}

		// Native handle getter (with exceptions)
		// =====================================================================
		internal unsafe static void* RequireNativeHandle (Node node) {
			// For required node arguments: a null node throws an argument exception before its
			// handle is read.
			ExceptionIxsazo.ThrowArgumentIsNull (node);
			return node.GetNativeHandle ();
		}
		public bool IsAlive () {
			return Handle.IsAlive();
		}


		//Constructor only available to MyClass
		// =====================================================================
		internal unsafe Node (NetworkModel m, Callbacks.Constants.NodeCategory c, Callbacks.Constants.NodeKind k, Callbacks.Constants.NodeSubtype sk) {
			// The model is checked for null and liveness before the native node is created inside
			// it; Init then throws if the native call returns null.
			ExceptionIxsazo.ThrowArgumentIsNull (m);
			ExceptionIxsazo.ThrowArgumentNotAlive (! m.IsAlive ());
			void* hPtr = NativeBridge.CreateNodeOfKind (m.GetNativeHandle (), 
				c,
				k,
				sk,
				0);
			Init (this, hPtr);
		}
		
		// Initializer used by the constructor and by Clone.
		// =====================================================================
		private static unsafe void Init (Node node, void* hNode) {
			// Checked first, so a failed native create or clone never leaves a wrapper holding a
			// null pointer.
			ExceptionIxsazo.ThrowIfNull (hNode);
			// The handle must be set before the next line, because GetNativeHandle reads it.
			node.Handle = new Callbacks.ObjectHandle (node, hNode);
			// The registry key stored on the native node is what FromNativeHandle reads back to
			// find this wrapper.
			NativeBridge.SetNodeKey (node.GetNativeHandle (), Callbacks.HandleRegistry.Register (node.Handle));
		}

		//Constructor only available to MyClass
		// =====================================================================
		internal unsafe Node (void* hNode ) {
			// Adopts an existing native pointer; FromNativeHandle uses this path, and Init
			// registers the wrapper so later lookups of the same pointer return it.
			Init (this, hNode);
		}

		//Constructor only available to MyClass
		// =====================================================================
		internal unsafe Node (Callbacks.ObjectHandle hn) {
			// Moves an existing handle to this new wrapper, used when a node is retyped in place;
			// the previous owner is read before the handle changes.
			Node n = (Node) hn.GetOwner();
			// The following line is needed in order to have a dummy empty handle
			// which throws ExceptionObjectnotAlive when called
			// If we accidentally succeed to create a Node without an API node
			// behind it, IXSAZO will crash.
			n.Handle = new Callbacks.ObjectHandle(n, (void*) 0);
			// The registry still holds this same handle under the same key, so after SetOwner a
			// lookup of the native node yields this wrapper rather than the old one.
			Handle = hn;
			Handle.SetOwner (this);
		}

		public unsafe void Delete () {
			ExceptionIxsazo.ThrowException (NativeBridge.DeleteNode (GetNativeHandle ()));
		}

		// Node factory. Creates a .NET node from a Ixsazo node.
		// =====================================================================
		internal unsafe static Node FromNativeHandle (void* hNode) {
			// A null pointer goes to the parameterless ThrowException; null is returned only if
			// that call does not throw.
			if ((UInt64) hNode == 0) {
				ExceptionIxsazo.ThrowException ();
				return null;
			}
			Node node;
			Callbacks.Constants.NodeKind sk;
			Callbacks.Constants.NodeSubtype k;
			// Any key other than -1 is treated as a registry key, so a node already wrapped, for
			// example through a public constructor of a subclass, comes back as the very same
			// instance.
			int userData = NativeBridge.GetNodeKey (hNode);
			if (userData != -1) {
				// Use the .NET node referenced by the UserData.
				node = (Node) Callbacks.HandleRegistry.Lookup (userData).GetOwner ();
				return node;
			} else {
				// No wrapper yet: the category decides first, then for function, chance and
				// decision nodes the kind, and for discrete nodes the subtype. Example: category
				// Chance, kind Discrete, subtype Boolean gives a BooleanDCNode, whose pointer
				// constructor reaches Init and registers it, so the next call for this pointer
				// takes the key path above.
				Callbacks.Constants.NodeCategory c = NativeBridge.GetNodeCategory (hNode);
				switch (c) {
					case Callbacks.Constants.NodeCategory.Function: // H_CATEGORY_FUNCTION:
						sk = NativeBridge.GetNodeKind (hNode);
						switch (sk) {
							// A function node of kind Other gets the plain FunctionNode wrapper;
							// any kind other than Other or Discrete ends in the default error.
							case Callbacks.Constants.NodeKind.Other: // H_SUBKIND_FUNCTION:
								node = new FunctionNode (hNode);
								break;
							case Callbacks.Constants.NodeKind.Discrete: // H_SUBKIND_DISCRETE:
								k = NativeBridge.GetNodeSubtype (hNode);
								if (k == Callbacks.Constants.NodeSubtype.Labelled) node	= new LabelledDFNode (hNode);
								else if (k == Callbacks.Constants.NodeSubtype.Boolean) node = new BooleanDFNode (hNode);
								else if (k == Callbacks.Constants.NodeSubtype.Numbered) node = new NumberedDFNode (hNode);
								else if (k == Callbacks.Constants.NodeSubtype.Interval) node = new IntervalDFNode (hNode);
								else {
									// The explicit throw after ThrowException ends the branch even
									// if that call returns, which also keeps node definitely
									// assigned for the compiler.
									ExceptionIxsazo.ThrowException();
									throw new ExceptionError();
								}
								break;
							default:
								ExceptionIxsazo.ThrowException ();
								throw new ExceptionError ();
						}
						break;
					// Instance and utility nodes are wrapped without reading kind or subtype.
					case Callbacks.Constants.NodeCategory.Instance: // H_CATEGORY_INSTANCE:
						node = new InstanceNode (hNode);
						break;
					case Callbacks.Constants.NodeCategory.Chance: // H_CATEGORY_CHANCE:
						sk = NativeBridge.GetNodeKind (hNode);
						switch (sk) {
							case Callbacks.Constants.NodeKind.Discrete: // H_SUBKIND_DISCRETE:
								k = NativeBridge.GetNodeSubtype (hNode);
								if (k == Callbacks.Constants.NodeSubtype.Labelled)	node = new LabelledDCNode (hNode);
								else if (k == Callbacks.Constants.NodeSubtype.Boolean) node = new BooleanDCNode (hNode);
								else if (k == Callbacks.Constants.NodeSubtype.Numbered) node = new NumberedDCNode (hNode);
								else if (k == Callbacks.Constants.NodeSubtype.Interval) node = new IntervalDCNode (hNode);
								else {
									ExceptionIxsazo.ThrowException();
									throw new ExceptionError();
								}
								break;
							// Only chance nodes accept the continuous kind.
							case Callbacks.Constants.NodeKind.Continuous: // H_SUBKIND_CONTINUOUS:
								node = new ContinuousChanceNode (hNode);
								break;
							default:
								ExceptionIxsazo.ThrowException ();
								throw new ExceptionError ();
						}
						break;
					case Callbacks.Constants.NodeCategory.Decision: // H_CATEGORY_DECISION :
						sk = NativeBridge.GetNodeKind (hNode);
						// Decision nodes must be discrete; any other kind raises an error.
						if (sk != Callbacks.Constants.NodeKind.Discrete) {
							ExceptionIxsazo.ThrowException();
							throw new ExceptionError();
						}
						k = NativeBridge.GetNodeSubtype (hNode);
						if (k == Callbacks.Constants.NodeSubtype.Labelled)	node = new LabelledDDNode (hNode);
						else if (k == Callbacks.Constants.NodeSubtype.Boolean) node = new BooleanDDNode (hNode);
						else if (k == Callbacks.Constants.NodeSubtype.Numbered) node = new NumberedDDNode (hNode);
						else if (k == Callbacks.Constants.NodeSubtype.Interval) node = new IntervalDDNode (hNode);
						else {
							ExceptionIxsazo.ThrowException();
							throw new ExceptionError();
						}
						break;
					case Callbacks.Constants.NodeCategory.Utility: // H_CATEGORY_UTILITY:
						node = new UtilityNode (hNode);
						break;
					default: // Should not happen
						ExceptionIxsazo.ThrowException ();
						throw new ExceptionError ();
				}
			}
			return node;
		}
		
		// </methods>

		// <simpleMethods>

		// SetName
		// =====================================================================
		public unsafe void SetName (System.String name) {
			// The name is passed on without a managed null check; the native status decides
			// success.
			ExceptionIxsazo.ThrowException (NativeBridge.SetNodeName (GetNativeHandle (), name));
		}

		// GetName
		// =====================================================================
		public unsafe System.String GetName () {
			return ExceptionIxsazo.CheckString(NativeBridge.GetNodeName (GetNativeHandle ()));
		}

		// AddParent
		// =====================================================================
		public unsafe void AddParent (Node newParent) {
			// Both nodes are checked: the new parent explicitly here, this node inside
			// GetNativeHandle.
			ExceptionIxsazo.ThrowArgumentIsNull (newParent);
			ExceptionIxsazo.ThrowArgumentNotAlive (! newParent.IsAlive ());
			ExceptionIxsazo.ThrowException (NativeBridge.AddNodeParent (GetNativeHandle (), newParent.GetNativeHandle ()));
		}

		// AddToInputs
		// =====================================================================
		public unsafe void AddToInputs () {
			ExceptionIxsazo.ThrowException (NativeBridge.AddNodeToInputs (GetNativeHandle ()));
		}

		// AddToOutputs
		// =====================================================================
		public unsafe void AddToOutputs () {
			ExceptionIxsazo.ThrowException (NativeBridge.AddNodeToOutputs (GetNativeHandle ()));
		}

		// Clone
		// =====================================================================
		public unsafe System.Object Clone () {
			// MemberwiseClone copies every field, including the reference to this node's Handle;
			// Init then gives the copy a new handle over the cloned native pointer and registers
			// it, so the two wrappers do not share a handle or registry key. If the native clone
			// returns null, Init throws and the copy is dropped.
			Node result =  (Node) MemberwiseClone ();
			void* hNode = NativeBridge.CloneNode (GetNativeHandle ());
			Init (result, hNode);
			return result;
		}

		// EvidenceIsEntered
		// =====================================================================
		public unsafe bool EvidenceIsEntered () {
			// The native boolean result is passed through CheckBoolean, as in the other evidence
			// and likelihood queries.
			return ExceptionIxsazo.CheckBoolean(NativeBridge.NodeEvidenceIsEntered (GetNativeHandle ()));
		}
		
		// EvidenceIsPropagated
		// =====================================================================
		public unsafe bool EvidenceIsPropagated () {
			return ExceptionIxsazo.CheckBoolean(NativeBridge.NodeEvidenceIsPropagated (GetNativeHandle ()));
		}

		// EvidenceToPropagate
		// =====================================================================
		public unsafe bool EvidenceToPropagate () {
			return ExceptionIxsazo.CheckBoolean(NativeBridge.NodeEvidenceToPropagate (GetNativeHandle ()));
		}
		
		// GetAttribute
		// =====================================================================
		public unsafe System.String GetAttribute (System.String key) {
			ExceptionIxsazo.ThrowArgumentIsNull (key);
			return ExceptionIxsazo.CheckString(NativeBridge.GetNodePropertyValue (GetNativeHandle (), key));
		}
		
		// GetAttributes
		// =====================================================================
		public unsafe ExceptionState.IAttributeList GetAttributes () {
			// Builds a new managed list from the attribute chain starting at the node's first
			// native attribute.
			ExceptionState.AttributeList attributes = new ExceptionState.AttributeList ();
			void* node = GetNativeHandle ();
			attributes.AddRange (Attribute.GetArray (NativeBridge.GetNodeFirstAttribute(node)));
			return attributes;
		}
		
		// GetChildren
		// =====================================================================
		public unsafe NodeList GetChildren () {
			return new NodeList (NativeBridge.GetNodeChildList (GetNativeHandle ()));
		}
		
		// GetEdgeConstraint
		// =====================================================================
		public unsafe NetworkModel.Constraint GetEdgeConstraint (Node node) {
			ExceptionIxsazo.ThrowArgumentIsNull (node);
			ExceptionIxsazo.ThrowArgumentNotAlive (!node.IsAlive());
			// The constraint is read first and the parameterless ThrowException runs after it, so
			// the cast value is returned only if that call does not throw.
			NetworkModel.Constraint constraint = (NetworkModel.Constraint) NativeBridge.GetNodeEdgeConstraint (GetNativeHandle (), node.GetNativeHandle ());
			ExceptionIxsazo.ThrowException ();
			return constraint;
		}

		// GetHome
		// =====================================================================
		public unsafe NetworkModel GetHome () {
			// Tries the pointer from GetNodeTablePointer first and the one from GetNodeLinkHandle
			// second; the first non-null one is turned into a registry key and its owner returned,
			// and if both are null an ExceptionError is thrown. GetHomeClass and GetHomeDomain
			// each use just one of these two pointers and return null instead of throwing.
			void* d = NativeBridge.GetNodeTablePointer (GetNativeHandle ());
			if ((UInt64) d != 0) {
				return (NetworkModel) Callbacks.HandleRegistry.Lookup (NativeBridge.GetDomainKey(d)).GetOwner ();
			}
			d = NativeBridge.GetNodeLinkHandle (GetNativeHandle ());
			if ((UInt64) d != 0) {
				return (NetworkModel) Callbacks.HandleRegistry.Lookup (NativeBridge.GetDomainKey(d)).GetOwner ();
			}
			throw new ExceptionError();
		}

		// GetHomeClass
		// =====================================================================
		public unsafe Class GetHomeClass () {
			void* d = NativeBridge.GetNodeTablePointer (GetNativeHandle ());
			if ((UInt64) d != 0) {
				return (Class) Callbacks.HandleRegistry.Lookup (NativeBridge.GetDomainKey(d)).GetOwner ();
			}
			return null;
		}
		
		// GetHomeDomain
		// =====================================================================
		public unsafe Domain GetHomeDomain () {
			void* d = NativeBridge.GetNodeLinkHandle (GetNativeHandle ());
			if ((UInt64) d != 0) {
				return (Domain) Callbacks.HandleRegistry.Lookup (NativeBridge.GetDomainKey(d)).GetOwner ();
			}
			return null;
		}
		
		// GetInstance
		// =====================================================================
		public unsafe Node GetInstance () {
			// A null instance pointer takes the error path in FromNativeHandle.
			return FromNativeHandle (NativeBridge.GetNodeInstance (GetNativeHandle ()));
		}

		// GetJunctionTree
		// =====================================================================
		public unsafe JunctionTree GetJunctionTree () {
			return JunctionTree.FromNativeHandle (NativeBridge.GetNodeJunctionTree(GetNativeHandle ()));
		}

		// GetLabel
		// =====================================================================
		public unsafe System.String GetLabel () {
			// The label text comes from the native description call.
			return ExceptionIxsazo.CheckString(NativeBridge.GetNodeDescription (GetNativeHandle ()));
		}
		
		// GetMaster
		// =====================================================================
		public unsafe Node GetMaster () {
			// Unlike GetInstance, a null pointer here means no master and returns null instead of
			// reaching the error path in FromNativeHandle.
			void* nodePtr = NativeBridge.GetNodeMetadataHandle (GetNativeHandle ());
			if ((UInt64) nodePtr == 0) {
				return null;
			}
			return FromNativeHandle (nodePtr);
		}
		
		// GetParents
		// =====================================================================
		public unsafe NodeList GetParents () {
			return new NodeList (NativeBridge.GetNodeParentList (GetNativeHandle ()));
		}
		
		// SetPosition
		// =====================================================================
		public unsafe void SetPosition (ExceptionState.IPoint position) {
			ExceptionIxsazo.ThrowArgumentIsNull (position);
			ExceptionIxsazo.ThrowException (NativeBridge.SetNodePosition (GetNativeHandle (), position.X, position.Y));
		}

		// GetPosition
		// =====================================================================
		public unsafe ExceptionState.IPoint GetPosition () {
			int x, y;
			// The native call writes into the two locals through their addresses; stack locals
			// need no fixed statement.
			ExceptionIxsazo.ThrowException (NativeBridge.GetNodePosition (GetNativeHandle (), &x, &y));
			return new ExceptionState.Point (x, y);
		}
		
		// GetUserDataManaged.
		// =====================================================================
		public System.Object GetUserData () {
			// User data lives on the managed handle, not the native node, so it moves with the
			// handle when a node is retyped through the ObjectHandle constructor.
			return Handle.GetUserData();
		}
		
		// SetUserDataManaged.
		// =====================================================================
		public void SetUserData (System.Object data) {
			Handle.SetUserData(data);
		}

		// </simpleMethods>

		// GetSource
		// =====================================================================
		public unsafe NodeList GetSource () {
			return new NodeList (NativeBridge.GetNodeSource (GetNativeHandle ()));
		}

		// LikelihoodIsEntered
		// =====================================================================
		public unsafe bool LikelihoodIsEntered () {
			return ExceptionIxsazo.CheckBoolean(NativeBridge.NodeLikelihoodIsEntered (GetNativeHandle ()));
		}
		
		// LikelihoodIsPropagated
		// =====================================================================
		public unsafe bool LikelihoodIsPropagated () {
			return ExceptionIxsazo.CheckBoolean(NativeBridge.NodeLikelihoodIsPropagated (GetNativeHandle ()));
		}
		// RemoveFromInputs
		// =====================================================================
		public unsafe void RemoveFromInputs () {
			ExceptionIxsazo.ThrowException (NativeBridge.RemoveNodeFromInputs (GetNativeHandle ()));
		}

		// RemoveFromOutputs
		// =====================================================================
		public unsafe void RemoveFromOutputs () {
			ExceptionIxsazo.ThrowException (NativeBridge.RemoveNodeFromOutputs (GetNativeHandle ()));
		}

		// RemoveParent
		// =====================================================================
		public unsafe void RemoveParent (Node parent) {
			ExceptionIxsazo.ThrowArgumentIsNull (parent);
			ExceptionIxsazo.ThrowArgumentNotAlive(! parent.IsAlive());
			ExceptionIxsazo.ThrowException (NativeBridge.RemoveNodeParent (GetNativeHandle (), parent.GetNativeHandle ()));
		}

		// ReverseEdge
		// =====================================================================
		public unsafe void ReverseEdge (Node node) {
			ExceptionIxsazo.ThrowArgumentIsNull (node);
			ExceptionIxsazo.ThrowArgumentNotAlive(!node.IsAlive());
			ExceptionIxsazo.ThrowException (NativeBridge.ReverseNodeEdge (GetNativeHandle (), node.GetNativeHandle ()));
		}

		// SetAttribute
		// =====================================================================
		public unsafe void SetAttribute (System.String key, System.String value) {
			ExceptionIxsazo.ThrowArgumentIsNull (key == null);
			// The value is passed on without a managed null check.
			ExceptionIxsazo.ThrowException (NativeBridge.SetNodeAttribute (GetNativeHandle (), key, value));
		}

		// SetAttributes
		// =====================================================================
		public unsafe void SetAttributes (ExceptionState.IAttributeList attributes) {
			ExceptionIxsazo.ThrowArgumentIsNull (attributes);
			void* node = GetNativeHandle ();
			foreach (Attribute attribute in attributes) {
				ExceptionIxsazo.ThrowArgumentIsNull (attribute == null);
			}
			// Writing starts only after the checking loop; if a native write fails partway,
			// attributes set earlier in this loop stay set.
			foreach (Attribute attribute in attributes) {
				ExceptionIxsazo.ThrowException (NativeBridge.SetNodeAttribute (node, attribute.GetKey (), attribute.GetValue ()));
			}
		}

		// SetEdgeConstraint
		// =====================================================================
		public unsafe void SetEdgeConstraint (Node node, NetworkModel.Constraint constraint) {
			ExceptionIxsazo.ThrowArgumentIsNull (node);
			ExceptionIxsazo.ThrowArgumentNotAlive(! node.IsAlive());
			// The constraint is cast between two enum types, which relies on their numeric values
			// matching.
			ExceptionIxsazo.ThrowException (NativeBridge.SetNodeEdgeConstraint (GetNativeHandle (), node.GetNativeHandle (), (Callbacks.Constants.EdgeConstraint) constraint));
		}

		// SetLabel
		// =====================================================================
		public unsafe void SetLabel (System.String label) {
			ExceptionIxsazo.ThrowException (NativeBridge.SetNodeLabel (GetNativeHandle (), label));
		}
		
		// SwitchParent
		// =====================================================================
		public unsafe void SwitchParent (Node oldParent, Node newParent) {
			ExceptionIxsazo.ThrowArgumentIsNull (oldParent == null || newParent == null);
			ExceptionIxsazo.ThrowArgumentNotAlive (!oldParent.IsAlive() || !newParent.IsAlive());
			ExceptionIxsazo.ThrowException (NativeBridge.SwitchNodeParent (GetNativeHandle (), oldParent.GetNativeHandle (), newParent.GetNativeHandle ()));
		}

		public unsafe HModel GetModel() {
			HModel model;
			// The model is built by HModel.FromHandle from the node's cluster pointer.
			void* hm = NativeBridge.GetNodeClusterHandle(GetNativeHandle());
			model = HModel.FromHandle(hm);
			return model;
		}

		public unsafe Table GetTable() {
			// Table.GetOrWrap turns the native table pointer into a Table wrapper.
			return Table.GetOrWrap(NativeBridge.GetNodeOwnerHandle(GetNativeHandle()));
		}

		public unsafe Node CreateTemporalClone() {
			// FromNativeHandle registers a wrapper for the new native clone; a null pointer takes
			// its error path.
			return FromNativeHandle(NativeBridge.CreateNodeTemporalClone(GetNativeHandle()));
		}

		public unsafe Node GetTemporalClone() {
			// Unlike GetMaster, a null pointer is not turned into null but goes through
			// FromNativeHandle's error path.
			return FromNativeHandle(NativeBridge.GetNodeFrontHandle(GetNativeHandle()));
		}

		public unsafe Node GetTemporalMaster() {
			return FromNativeHandle(NativeBridge.GetNodeLinkedHandle(GetNativeHandle()));
		}
		// </methods>
	}
}

#pragma warning restore 1591
