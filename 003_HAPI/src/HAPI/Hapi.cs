/*
 * Wraps natively allocated network nodes in a managed class hierarchy and forwards each operation
 * to Native.NativeMethods. A Node holds a Core.NativeHandle that pairs the wrapper with its native
 * pointer. Each call gets that pointer through GetNativePointer, which refuses dead handles, and
 * passes the native status, string or boolean through ExceptionIxsazo helpers. Attach stores a
 * registry index on each new native node, so FromNativePointer can return the existing wrapper for
 * a pointer or else build one whose concrete type follows the native category, kind and subtype.
 * DiscreteNode and its chance, decision and function subclasses add state-indexed calls, narrowing
 * indices with IntegerConverter.prune; BooleanExpression creates a native boolean expression on
 * demand.
 */
using System;
using System.Collections.Generic;
using HAPI;
using Bindings;
using System.Runtime.InteropServices;

namespace HAPI
{
  /// <summary>
  /// Abstract base of every node wrapper; subclasses supply GetCategory and GetKind. Handle is its
  /// only link to native memory, so every member depends on a constructor, Attach or Clone having
  /// set it.
  /// </summary>
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [Guid("0e83e444-cd5c-e959-5749-3d1720d60037")]
  
  public abstract class Node : ICloneable
  {
    /// <summary>
    /// Null until Attach runs or the handle-transfer constructor takes over another wrapper's
    /// handle; members dereference it without a null check.
    /// </summary>
    internal Core.NativeHandle Handle = null;

    public abstract Category GetCategory();

    public abstract Kind GetKind();

    /// <summary>
    /// Leaves Handle null, so the caller must assign it before any member that touches Handle is
    /// used.
    /// </summary>
    internal Node()
    {
    }
    
    /// <summary>
    /// Central gate for native access: liveness is checked first, so a node whose handle is no
    /// longer alive raises ExceptionObjectNotAlive instead of handing a stale pointer to native
    /// code.
    /// </summary>
    internal unsafe void* GetNativePointer()
    {
      bool alive = Handle.IsAlive();
      if(!alive)
      {
        throw new ExceptionObjectNotAlive();
      }
      void* ptr = Handle.GetPointer();
      return ptr;
    }

    /// <summary>
    /// A null node maps to the null pointer so optional node arguments can pass through; a non-null
    /// node still goes through the liveness check and may throw.
    /// </summary>
    internal static unsafe void* GetNativePointerOrNull(Node node)
    {
      void* ptr = (node == null)? (void*)0 : node.GetNativePointer();    
      return ptr;
    }
    
    /// <summary>
    /// For required node arguments: null is rejected through ThrowArgumentIsNull before the
    /// liveness check in GetNativePointer runs.
    /// </summary>
    internal static unsafe void* GetNativePointerChecked(Node node)
    {
      ExceptionIxsazo.ThrowArgumentIsNull(node);
      void* ptr = node.GetNativePointer();
      return ptr;
    }
    
    /// <summary>
    /// Reports the handle's state without throwing; argument checks elsewhere feed its negation to
    /// ThrowArgumentNotAlive.
    /// </summary>
    public bool IsAlive()
    {
      bool alive = Handle.IsAlive();
      return alive;
    }
    
    /// <summary>
    /// Checks that the network is non-null and alive before asking native code to allocate a node
    /// of the given category, kind and subtype inside it, then links the returned pointer to this
    /// wrapper through Attach.
    /// </summary>
    internal unsafe Node(NetworkModel network, Core.NodeKinds.CategoryCode category, Core.NodeKinds.KindCode kind, Core.NodeKinds.NodeKind subtype)
    {
      ExceptionIxsazo.ThrowArgumentIsNull(network);
      ExceptionIxsazo.ThrowArgumentNotAlive(!network.IsAlive());
      void* ptr = Native.NativeMethods.NewNode((void*)network.GetNativePointer(), category, kind, subtype, 0);
      Attach(this, ptr);
    }
    
    /// <summary>
    /// Rejects a null pointer, wraps it in a handle owned by node, registers the handle and stores
    /// the returned registry index on the native node. The handle must be set before the last step
    /// because GetNativePointer reads it; the stored index is what FromNativePointer later reads to
    /// find this wrapper again.
    /// </summary>
    private static unsafe void Attach(Node node, void* pointer)
    {
      ExceptionIxsazo.ThrowIfNull(pointer);
      node.Handle = new Core.NativeHandle(node, pointer);
      Native.NativeMethods.SetNodeRegistryIndex(node.GetNativePointer(), Core.NativeObjectRegistry.Register(node.Handle));
    }

    /// <summary>
    /// Used for native nodes that carry no registry index yet, as in FromNativePointer; Attach
    /// registers this wrapper so later lookups of the same pointer return it.
    /// </summary>
    internal unsafe Node(void* pointer)
    {    
      Attach(this, pointer);
    }
    
    /// <summary>
    /// Moves an existing handle from its current owner to this new wrapper. The old wrapper gets a
    /// fresh handle with a null pointer, so it no longer refers to the native node, and SetOwner
    /// makes registry lookups through the handle return this wrapper.
    /// </summary>
    internal unsafe Node(Core.NativeHandle handle)
    {
      Node node = (Node)handle.GetOwner();
      unsafe { node.Handle = new Core.NativeHandle(node, (void*)0); }
      Handle = handle;
      Handle.SetOwner(this);
    }
    
    /// <summary>
    /// Hands the native deletion status to ExceptionIxsazo.ThrowException; the wrapper object
    /// itself is left in place.
    /// </summary>
    public unsafe void Delete()
    {
      ExceptionIxsazo.ThrowException(Native.NativeMethods.DeleteNode(GetNativePointer()));
    }
    
    /// <summary>
    /// Public category values returned by the GetCategory overrides, separate from
    /// Core.NodeKinds.CategoryCode used in native calls.
    /// </summary>
    public enum Category : int
    {
      H_CATEGORY_FUNCTION = 5, 
      H_CATEGORY_INSTANCE = 6,
      H_CATEGORY_CHANCE = 7,
      H_CATEGORY_DECISION = 8,
      H_CATEGORY_UTILITY = 9
  	}

    /// <summary>
    /// Public kind values; DiscreteNode.GetKind always answers H_KIND_DISCRETE.
    /// </summary>
    public enum Kind : int
    {
      H_KIND_DISCRETE = 0, 
      H_KIND_CONTINUOUS = 1,
      H_KIND_OTHER = -1
  	}
    
    /// <summary>
    /// Maps a native pointer to a wrapper. A pointer with a registry index yields the wrapper
    /// already registered for it; otherwise the native category, then kind, then subtype choose the
    /// class. For example, a chance node of discrete kind and Interval subtype becomes an
    /// IntervalDCNode, and a continuous chance node becomes a ContinuousChanceNode.
    /// </summary>
    internal static unsafe Node FromNativePointer(void* pointer)
    {
      // ExceptionIxsazo.ThrowException runs with no arguments first; null is returned only if that
      // call returns.
      if(pointer == (void*)0)
      {
        ExceptionIxsazo.ThrowException();
        return null;
      }
      int index = Native.NativeMethods.GetNodeRegistryIndex(pointer);
      // -1 marks a native node with no wrapper yet; any other index leads back to the existing
      // wrapper, so repeated lookups of one native node share one object.
      if(index != -1)
      {
        return (Node)Core.NativeObjectRegistry.Lookup(index).GetOwner();
      }
      else
      {
        // The wrapper built below registers itself through its pointer constructor and Attach, so
        // the next lookup of this pointer takes the index branch above.
        Core.NodeKinds.CategoryCode category = Native.NativeMethods.GetNodeCategory(pointer);
        switch (category)
        {
        // Function nodes of kind Other become a plain FunctionNode and discrete ones are chosen by
        // subtype; any other kind reaches the default error path.
        case Core.NodeKinds.CategoryCode.Function: // Function node
          Core.NodeKinds.KindCode functionKind = Native.NativeMethods.GetNodeKind(pointer);
          switch (functionKind)
          {
          case Core.NodeKinds.KindCode.Other:
            return new FunctionNode(pointer);
          case Core.NodeKinds.KindCode.Discrete:
            Core.NodeKinds.NodeKind functionSubtype = Native.NativeMethods.GetNodeSubtype(pointer);
            switch (functionSubtype)
            {
            case Core.NodeKinds.NodeKind.Labelled:
              return new LabelledDFNode(pointer);
            case Core.NodeKinds.NodeKind.Boolean:
              return new BooleanDFNode(pointer);
            case Core.NodeKinds.NodeKind.Numbered:
              return new NumberedDFNode(pointer);
            case Core.NodeKinds.NodeKind.Interval:
              return new IntervalDFNode(pointer);
          	default:
              // ExceptionIxsazo.ThrowException is called first, and the explicit ExceptionError
              // means no unrecognised combination ever returns a value; the other default branches
              // follow the same pattern.
              ExceptionIxsazo.ThrowException();
              throw new ExceptionError();
            }   
          default:
            ExceptionIxsazo.ThrowException();
            throw new ExceptionError();
          }
        // Instance and utility nodes each have a single wrapper class, so kind and subtype are not
        // read for them.
        case Core.NodeKinds.CategoryCode.Instance: // Instance node
          return new InstanceNode(pointer);
        // Chance nodes may be discrete, chosen further by subtype, or continuous; any other kind
        // is an error.
        case Core.NodeKinds.CategoryCode.Chance: // Chance node
          Core.NodeKinds.KindCode chanceKind = Native.NativeMethods.GetNodeKind(pointer);
          switch (chanceKind)
          {
          case Core.NodeKinds.KindCode.Discrete:
            Core.NodeKinds.NodeKind chanceSubtype = Native.NativeMethods.GetNodeSubtype(pointer);
            switch (chanceSubtype)
            {
            case Core.NodeKinds.NodeKind.Labelled:
              return new LabelledDCNode(pointer);
            case Core.NodeKinds.NodeKind.Boolean:
              return new BooleanDCNode(pointer);
            case Core.NodeKinds.NodeKind.Numbered:
              return new NumberedDCNode(pointer);
            case Core.NodeKinds.NodeKind.Interval:
              return new IntervalDCNode(pointer);
          	default:
              ExceptionIxsazo.ThrowException();
              throw new ExceptionError();
            }   
          case Core.NodeKinds.KindCode.Continuous:
            return new ContinuousChanceNode(pointer);
          default:
            ExceptionIxsazo.ThrowException();
            throw new ExceptionError();
          }
        // Decision nodes must be discrete; other kinds are rejected before the subtype is read.
        case Core.NodeKinds.CategoryCode.Decision: // Decision node
          Core.NodeKinds.KindCode decisionKind = Native.NativeMethods.GetNodeKind(pointer);
          if(decisionKind != Core.NodeKinds.KindCode.Discrete)
          {
            ExceptionIxsazo.ThrowException();
            throw new ExceptionError();
          }
          Core.NodeKinds.NodeKind decisionSubtype = Native.NativeMethods.GetNodeSubtype(pointer);
          switch (decisionSubtype)
          {
          case Core.NodeKinds.NodeKind.Labelled:
            return new LabelledDDNode(pointer);
          case Core.NodeKinds.NodeKind.Boolean:
            return new BooleanDDNode(pointer);
          case Core.NodeKinds.NodeKind.Numbered:
            return new NumberedDDNode(pointer);
          case Core.NodeKinds.NodeKind.Interval:
            return new IntervalDDNode(pointer);
        	default:
            ExceptionIxsazo.ThrowException();
            throw new ExceptionError();
          }   
        case Core.NodeKinds.CategoryCode.Utility: // Utility node
          return new UtilityNode(pointer);
        default:
          ExceptionIxsazo.ThrowException();
          throw new ExceptionError();
        }
      }
    }
    
    /// <summary>
    /// The name goes to native code unchanged and the returned status is passed to
    /// ExceptionIxsazo.ThrowException.
    /// </summary>
    public unsafe void SetName(string name)
    {
      int status = Native.NativeMethods.SetNodeName(GetNativePointer(), name);
      ExceptionIxsazo.ThrowException(status);
    }
    
    /// <summary>
    /// The native string result is passed through ExceptionIxsazo.CheckString before it is
    /// returned.
    /// </summary>
    public unsafe string GetName()
    {
      string status = ExceptionIxsazo.CheckString(Native.NativeMethods.GetNodeName(GetNativePointer()));
      return status;
    }
    
    /// <summary>
    /// The new parent is checked for null and liveness before either pointer is fetched; this
    /// node's own liveness is checked inside GetNativePointer.
    /// </summary>
    public unsafe void AddParent(Node newParent)
    {
      ExceptionIxsazo.ThrowArgumentIsNull(newParent);
      ExceptionIxsazo.ThrowArgumentNotAlive(!newParent.IsAlive());
      int status = Native.NativeMethods.AddParent(GetNativePointer(), newParent.GetNativePointer());
      ExceptionIxsazo.ThrowException(status);
    }
    
    public unsafe void AddToInputs()
    {
      ExceptionIxsazo.ThrowException(Native.NativeMethods.AddToInputs(GetNativePointer()));
    }
    
    public unsafe void AddToOutputs()
    {
      ExceptionIxsazo.ThrowException(Native.NativeMethods.AddToOutputs(GetNativePointer()));
    }
    
    /// <summary>
    /// MemberwiseClone copies Handle as well, so Attach must replace it on the copy; without that
    /// both wrappers would share one handle. The copy is bound to the node returned by CloneNode
    /// and gets its own registry index, and the original's handle is used to obtain the source
    /// pointer first.
    /// </summary>
    public unsafe object Clone()
    {
      Node node = (Node)MemberwiseClone();
      void* ptr = Native.NativeMethods.CloneNode(GetNativePointer());
      Attach(node, ptr);
      return node;
    }
    
    /// <summary>
    /// Each evidence and likelihood query passes the native result through
    /// ExceptionIxsazo.CheckBoolean.
    /// </summary>
    public unsafe bool EvidenceIsEntered()
    {
      bool result = ExceptionIxsazo.CheckBoolean(Native.NativeMethods.EvidenceIsEntered(GetNativePointer()));
      return result;
    }
    
    public unsafe bool EvidenceIsPropagated()
    {
      bool result = ExceptionIxsazo.CheckBoolean(Native.NativeMethods.EvidenceIsPropagated(GetNativePointer()));
      return result;
    }

    public unsafe bool EvidenceToPropagate()
    {
      bool result = ExceptionIxsazo.CheckBoolean(Native.NativeMethods.EvidenceToPropagate(GetNativePointer()));
      return result;
    }

    /// <summary>
    /// A null key is rejected before any native call.
    /// </summary>
    public unsafe string GetAttribute(string key)
    {
      ExceptionIxsazo.ThrowArgumentIsNull(key);
      string result = ExceptionIxsazo.CheckString(Native.NativeMethods.GetNodeAttribute(GetNativePointer(), key));
      return result;
    }

    /// <summary>
    /// Starts from the node's first native attribute and has Attribute.FromNativeList produce
    /// entries for a new AttributeList, so each call returns a separate list.
    /// </summary>
    public unsafe IAttributeList GetAttributes()
    {
      void* ptr = Native.NativeMethods.GetFirstNodeAttribute(GetNativePointer());
      AttributeList list = new AttributeList();
      list.AddRange(Attribute.FromNativeList(ptr));
      return list;
    }

    /// <summary>
    /// NodeList is built directly from the native list pointer; GetParents, GetSource and the
    /// requisite queries do the same.
    /// </summary>
    public unsafe NodeList GetChildren()
    {
      NodeList result = new NodeList(Native.NativeMethods.GetChildren(GetNativePointer()));
    	return result;
    }

    /// <summary>
    /// The native ConstraintCode is cast to NetworkModel.Constraint by value, so both enums must
    /// share their numbering; SetEdgeConstraint casts the other way.
    /// </summary>
    public unsafe NetworkModel.Constraint GetEdgeConstraint(Node node)
    {
      ExceptionIxsazo.ThrowArgumentIsNull(node);
      ExceptionIxsazo.ThrowArgumentNotAlive(!node.IsAlive());
      NetworkModel.Constraint result;
      Core.NodeKinds.ConstraintCode constraint = Native.NativeMethods.GetEdgeConstraint(GetNativePointer(), node.GetNativePointer());
      ExceptionIxsazo.ThrowException();
      result = (NetworkModel.Constraint)constraint;
      return result;
    }
    
    /// <summary>
    /// Looks for a home class first and falls back to the home domain; either is resolved through
    /// the registry index stored on the native object, and a node with neither raises
    /// ExceptionError.
    /// </summary>
    public unsafe NetworkModel GetHome()
    {
      void* ptr = Native.NativeMethods.GetHomeClass(GetNativePointer());
      NetworkModel result;
      if(ptr != (void*)0)
      {
        result = (NetworkModel)Core.NativeObjectRegistry.Lookup(Native.NativeMethods.GetRegistryIndex(ptr)).GetOwner();
      }
      else
      {
        ptr = Native.NativeMethods.GetHomeDomain(GetNativePointer());
        if(ptr != (void*)0)
        {
          result = (NetworkModel)Core.NativeObjectRegistry.Lookup(Native.NativeMethods.GetRegistryIndex(ptr)).GetOwner();
        }
        else
        {
          throw new HAPI.ExceptionError();
        }
      }
      return result;
    }
    
    /// <summary>
    /// Returns null when the node has no home class, unlike GetHome, which throws only when neither
    /// home exists.
    /// </summary>
    public unsafe Class GetHomeClass()
    {
      Class result;
      void* ptr = Native.NativeMethods.GetHomeClass(GetNativePointer());
      if(ptr != (void*)0)
      {
        result = (Class)Core.NativeObjectRegistry.Lookup(Native.NativeMethods.GetRegistryIndex(ptr)).GetOwner();
      }
      else
      {
        result = null;
      }
      return result;
    }

    /// <summary>
    /// Returns null when the node has no home domain.
    /// </summary>
    public unsafe Domain GetHomeDomain()
    {
      Domain result;
      void* ptr = Native.NativeMethods.GetHomeDomain(GetNativePointer());
      if(ptr != (void*)0)
      {
        result = (Domain)Core.NativeObjectRegistry.Lookup(Native.NativeMethods.GetRegistryIndex(ptr)).GetOwner();
      }
      else
      {
        result = null;
      }
      return result;
    }

    /// <summary>
    /// The native result goes straight to FromNativePointer, so a null result takes its error path
    /// rather than returning null.
    /// </summary>
    public unsafe Node GetInstance()
    {
      Node result = FromNativePointer(Native.NativeMethods.GetInstance(GetNativePointer()));
      return result;
    }
    
    public unsafe JunctionTree GetJunctionTree()
    {
      JunctionTree result = JunctionTree.FromNativePointer(Native.NativeMethods.GetJunctionTree(GetNativePointer()));
      return result;
    }
    
    public unsafe string GetLabel()
    {
      string result = ExceptionIxsazo.CheckString(Native.NativeMethods.GetLabel(GetNativePointer()));
      return result;
    }
    
    /// <summary>
    /// A null native master is returned as null, bypassing FromNativePointer's error path for null
    /// pointers.
    /// </summary>
    public unsafe Node GetMaster()
    {
      Node result;
      void* ptr = Native.NativeMethods.GetMaster(GetNativePointer());
      if(ptr == (void*)0)
      {
        result = null;
      }
      else
      {
        result = FromNativePointer(ptr);
      }
      return result;
	}
    
    public unsafe NodeList GetParents()
    {
      NodeList result = new NodeList(Native.NativeMethods.GetParents(GetNativePointer()));
      return result;
	}
    
    /// <summary>
    /// Only the X and Y of the point are passed to native code.
    /// </summary>
    public unsafe void SetPosition(IPoint position)
    {
      ExceptionIxsazo.ThrowArgumentIsNull(position);
      ExceptionIxsazo.ThrowException(Native.NativeMethods.SetPosition(GetNativePointer(), position.X, position.Y));
    }
    
    /// <summary>
    /// User data lives on the handle, not the native node, so it moves with the handle when the
    /// handle-transfer constructor takes it over.
    /// </summary>
    public object GetUserData()
    {
      object result = Handle.GetUserData();
      return result;
    }
    
    public void SetUserData(object data)
    {
      Handle.SetUserData(data);
    }
    
    public unsafe NodeList GetSource()
    {
      NodeList result = new NodeList(Native.NativeMethods.GetSource(GetNativePointer()));
    	return result;
    }

    public unsafe bool LikelihoodIsEntered()
    {
      bool result = ExceptionIxsazo.CheckBoolean(Native.NativeMethods.LikelihoodIsEntered(GetNativePointer()));
      return result;
    }
    
    public unsafe bool LikelihoodIsPropagated()
    {
      bool result = ExceptionIxsazo.CheckBoolean(Native.NativeMethods.LikelihoodIsPropagated(GetNativePointer()));
      return result;
    }
    
    public unsafe void RemoveFromInputs()
    {
      ExceptionIxsazo.ThrowException(Native.NativeMethods.RemoveFromInputs(GetNativePointer()));
    }
    
    public unsafe void RemoveFromOutputs()
    {
      ExceptionIxsazo.ThrowException(Native.NativeMethods.RemoveFromOutputs(GetNativePointer()));
    }
    
    /// <summary>
    /// Both the parent's null check and its liveness check run before the native call; ReverseEdge
    /// validates its argument the same way.
    /// </summary>
    public unsafe void RemoveParent(Node parent)
    {
      ExceptionIxsazo.ThrowArgumentIsNull(parent);
      ExceptionIxsazo.ThrowArgumentNotAlive(!parent.IsAlive());
      int status = Native.NativeMethods.RemoveParent(GetNativePointer(), parent.GetNativePointer());
      ExceptionIxsazo.ThrowException(status);
    }
    
    public unsafe void ReverseEdge(Node node)
    {
      ExceptionIxsazo.ThrowArgumentIsNull(node);
      ExceptionIxsazo.ThrowArgumentNotAlive(!node.IsAlive());
      int status = Native.NativeMethods.ReverseEdge(GetNativePointer(), node.GetNativePointer());
      ExceptionIxsazo.ThrowException(status);
    }

    /// <summary>
    /// The value is passed to native code as given, and the status goes to
    /// ExceptionIxsazo.ThrowException.
    /// </summary>
    public unsafe void SetAttribute(string key, string value)
    {
      ExceptionIxsazo.ThrowArgumentIsNull(key == null);
      int status = Native.NativeMethods.SetNodeAttribute(GetNativePointer(), key, value);
      ExceptionIxsazo.ThrowException(status);
    }

    /// <summary>
    /// Two passes: every entry is checked before any is written, so a null entry is reported with
    /// no attribute changed; in the writing pass a native failure part-way leaves the earlier
    /// attributes already set.
    /// </summary>
    public unsafe void SetAttributes(IAttributeList attributes)
    {
      ExceptionIxsazo.ThrowArgumentIsNull(attributes);
      void* ptr = GetNativePointer();
      foreach(Attribute attribute in attributes)
      {
        ExceptionIxsazo.ThrowArgumentIsNull(attribute == null);
      }
      foreach(Attribute attribute in attributes)
      {
        ExceptionIxsazo.ThrowException(Native.NativeMethods.SetNodeAttribute(GetNativePointer(), attribute.GetKey(), attribute.GetValue()));
    	}
    }

    public unsafe void SetEdgeConstraint(Node node, NetworkModel.Constraint constraint)
    {
      ExceptionIxsazo.ThrowArgumentIsNull(node);
      ExceptionIxsazo.ThrowArgumentNotAlive(!node.IsAlive());
      ExceptionIxsazo.ThrowException(Native.NativeMethods.SetEdgeConstraint(GetNativePointer(), node.GetNativePointer(), (Core.NodeKinds.ConstraintCode)constraint));
    }
    
    public unsafe void SetLabel(string label)
    {
      ExceptionIxsazo.ThrowException(Native.NativeMethods.SetLabel(GetNativePointer(), label));
    }

    /// <summary>
    /// Both parents are checked together for null, then for liveness, before any native pointer is
    /// fetched.
    /// </summary>
    public unsafe void SwitchParent(Node oldParent, Node newParent)
    {
      ExceptionIxsazo.ThrowArgumentIsNull(oldParent == null || newParent == null);
      ExceptionIxsazo.ThrowArgumentNotAlive(!oldParent.IsAlive() || !newParent.IsAlive());
      int status = Native.NativeMethods.SwitchParent(GetNativePointer(), oldParent.GetNativePointer(), newParent.GetNativePointer());
      ExceptionIxsazo.ThrowException(status);
    }
    
    /// <summary>
    /// The native model pointer is resolved through HModel.FromNativePointer.
    /// </summary>
    public unsafe HModel GetModel()
    {
      HModel result;
      void* pointer = Native.NativeMethods.GetModel(GetNativePointer());
      result = HModel.FromNativePointer(pointer);
      return result;
    }

    /// <summary>
    /// The native table pointer is resolved through Table.GetOrCreate; the experience and fading
    /// table getters do the same.
    /// </summary>
    public unsafe Table GetTable()
    {
      Table result = Table.GetOrCreate(Native.NativeMethods.GetTable(GetNativePointer()));
    	return result;
    }
    
    /// <summary>
    /// Temporal clone and master pointers all go through FromNativePointer, so a registered node
    /// comes back as its existing wrapper.
    /// </summary>
    public unsafe Node CreateTemporalClone()
    {
      Node result = FromNativePointer(Native.NativeMethods.CreateTemporalClone(GetNativePointer()));
    	return result;
    }
    
    public unsafe Node GetTemporalClone()
    {
      Node result = FromNativePointer(Native.NativeMethods.GetTemporalClone(GetNativePointer()));
    	return result;
    }
    
    public unsafe Node GetTemporalMaster()
    {
      Node result = FromNativePointer(Native.NativeMethods.GetTemporalMaster(GetNativePointer()));
    	return result;
    }  
  }

  /// <summary>
  /// Base for discrete nodes: the creating constructor fixes the kind to discrete and GetKind
  /// reports it. State and case indices are long in the API and narrowed by IntegerConverter.prune
  /// before each native call.
  /// </summary>
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [Guid("b6bbccbd-0b44-82c7-5748-17dde2661921")]
  
  public abstract class DiscreteNode : Node
  {
    public abstract override Node.Category GetCategory();

    internal DiscreteNode(NetworkModel network, Core.NodeKinds.CategoryCode category, Core.NodeKinds.NodeKind subtype) : base(network, category, Core.NodeKinds.KindCode.Discrete, subtype)
    {
    }

    internal unsafe DiscreteNode(void* pointer) : base(pointer)
    {
    }
    
    /// <summary>
    /// base(handle) runs first, so GetNativePointer below already uses the transferred handle;
    /// ConvertNode then changes the native node to the requested category and subtype, for example
    /// BooleanDCNode(DiscreteNode) turns it into a boolean chance node.
    /// </summary>
    internal unsafe DiscreteNode(Core.NativeHandle handle, Core.NodeKinds.CategoryCode category, Core.NodeKinds.NodeKind subtype) : base(handle)
    {
      ExceptionIxsazo.ThrowException(Native.NativeMethods.ConvertNode(GetNativePointer(), category, subtype));
    }
    
    public override Kind GetKind()
    {
      Kind result = Kind.H_KIND_DISCRETE;
      return result;
    }

    public unsafe void EnterFinding(long state, float finding)
    {
      ExceptionIxsazo.ThrowException(Native.NativeMethods.EnterFinding(GetNativePointer(), IntegerConverter.prune(state), finding));
    }

    /// <summary>
    /// The native value is screened by ExceptionIxsazo.ThrowIfUnderZero before it is returned; the
    /// other float and double queries below follow the same pattern.
    /// </summary>
    public unsafe float GetEnteredFinding(long state)
    {
      float value = Native.NativeMethods.GetEnteredFinding(GetNativePointer(), IntegerConverter.prune(state));
      ExceptionIxsazo.ThrowIfUnderZero(value);
      return value;
    }
		
    /// <summary>
    /// The count is screened by ThrowIfUnderZero before the cast to ulong and pruning, so the cast
    /// only sees values that passed the check; a native count of 3 comes back as 3.
    /// </summary>
    public unsafe long GetNumberOfStates()
    {
      long value = Native.NativeMethods.GetNumberOfStates(GetNativePointer());
      ExceptionIxsazo.ThrowIfUnderZero(value);
      long result = IntegerConverter.prune((ulong)value);
      return result;
    }
   
    public unsafe float GetPropagatedFinding(long state)
    {
      float value = Native.NativeMethods.GetPropagatedFinding(GetNativePointer(), IntegerConverter.prune(state));
      ExceptionIxsazo.ThrowIfUnderZero(value);
      return value;
    }

    public unsafe long GetSampledState()
    {
      long value = Native.NativeMethods.GetSampledState(GetNativePointer());
      ExceptionIxsazo.ThrowIfUnderZero(value);
      long result = IntegerConverter.prune((ulong)value);
      return result;
    }

    /// <summary>
    /// Unlike the state count, the index is screened but returned without pruning.
    /// </summary>
    public unsafe long GetStateIndex(string label)
    {
      ExceptionIxsazo.ThrowArgumentIsNull(label);
      long value = Native.NativeMethods.GetStateIndex(GetNativePointer(), label);
      ExceptionIxsazo.ThrowIfUnderZero(value);
      return value;
    }
    
    public unsafe string GetStateLabel(long state)
    {
      string result = ExceptionIxsazo.CheckString(Native.NativeMethods.GetStateLabel(GetNativePointer(), IntegerConverter.prune(state)));
      return result;
    }
    
    public unsafe void RetractFindings()
    {
      ExceptionIxsazo.ThrowException(Native.NativeMethods.RetractFindings(GetNativePointer()));
    }
    
    public unsafe void SelectState(long state)
    {
      ExceptionIxsazo.ThrowException(Native.NativeMethods.SelectState(GetNativePointer(), IntegerConverter.prune(state)));
    }

    public unsafe void SetNumberOfStates(long newNumber)
    {
      ExceptionIxsazo.ThrowException(Native.NativeMethods.SetNumberOfStates(GetNativePointer(), IntegerConverter.prune(newNumber)));
    }
    
    public unsafe void SetStateLabel(long state, string newLabel)
    {
      ExceptionIxsazo.ThrowArgumentIsNull(newLabel);
      ExceptionIxsazo.ThrowException(Native.NativeMethods.SetStateLabel(GetNativePointer(), IntegerConverter.prune(state), newLabel));
    }
    
    public unsafe float GetBelief(long state)
    {
      float value = Native.NativeMethods.GetBelief(GetNativePointer(), IntegerConverter.prune(state));
      ExceptionIxsazo.ThrowIfUnderZero(value);
      return value;
    }
    
    public unsafe float GetExpectedUtility(long state)
    {
      float value = Native.NativeMethods.GetExpectedUtility(GetNativePointer(), IntegerConverter.prune(state));
      ExceptionIxsazo.ThrowIfUnderZero(value);
      return value;
    }
    
    public unsafe double GetEntropy()
    {
      double value = Native.NativeMethods.GetEntropy(GetNativePointer());
      ExceptionIxsazo.ThrowIfUnderZero(value);
      return value;
    }

    /// <summary>
    /// The other node is checked for null and liveness before its pointer is fetched.
    /// </summary>
    public unsafe double GetMutualInformation(DiscreteNode node)
    {
      ExceptionIxsazo.ThrowArgumentIsNull(node);
      ExceptionIxsazo.ThrowArgumentNotAlive(!node.IsAlive());
      double value = Native.NativeMethods.GetMutualInformation(GetNativePointer(), node.GetNativePointer());
      ExceptionIxsazo.ThrowIfUnderZero(value);
      return value;
    }

    public unsafe void GenerateTable()
    {
      ExceptionIxsazo.ThrowException(Native.NativeMethods.GenerateTable(GetNativePointer()));
    }
  	
    /// <summary>
    /// Computes explanation data for state x of this node relative to state y of node Y, limited by
    /// maxSubsetSize.
    /// </summary>
    public unsafe void ComputeExplanationData(long x, DiscreteNode Y, long y, long maxSubsetSize)
    {
      ExceptionIxsazo.ThrowArgumentIsNull(Y);
      ExceptionIxsazo.ThrowException(Native.NativeMethods.ComputeExplanationData(GetNativePointer(), IntegerConverter.prune(x), Y.GetNativePointer(), IntegerConverter.prune(y), IntegerConverter.prune(maxSubsetSize)));
    }

    /// <summary>
    /// Same native call with a null node pointer and 0 in place of Y and its state.
    /// </summary>
    public unsafe void ComputeExplanationData(long state, long maxSubsetSize)
    {
      ExceptionIxsazo.ThrowException(Native.NativeMethods.ComputeExplanationData(GetNativePointer(), IntegerConverter.prune(state), (void*)0, 0, IntegerConverter.prune(maxSubsetSize)));
    }

    public unsafe float GetPredictedBelief(long state, long time)
    {
      float value = Native.NativeMethods.GetPredictedBelief(GetNativePointer(), IntegerConverter.prune(state), IntegerConverter.prune(time));
      ExceptionIxsazo.ThrowIfUnderZero(value);
      return value;
    }
    
    public unsafe void SetCaseState(long c, long state)
    {
      ExceptionIxsazo.ThrowException(Native.NativeMethods.SetCaseState(GetNativePointer(), IntegerConverter.prune(c), IntegerConverter.prune(state)));
    }

    public unsafe void UnsetCase(long c)
    {
      ExceptionIxsazo.ThrowException(Native.NativeMethods.UnsetCase(GetNativePointer(), IntegerConverter.prune(c)));
    }

    public unsafe bool CaseIsSet(long c)
    {
      bool result = ExceptionIxsazo.CheckBoolean(Native.NativeMethods.CaseIsSet(GetNativePointer(), IntegerConverter.prune(c)));
      return result;
    }
    
    /// <summary>
    /// As with GetNumberOfStates, the state is screened before it is cast to ulong and pruned.
    /// </summary>
    public unsafe long GetCaseState(long c)
    {
      long value = Native.NativeMethods.GetCaseState(GetNativePointer(), IntegerConverter.prune(c));
      ExceptionIxsazo.ThrowIfUnderZero(value);
      long result = IntegerConverter.prune((ulong)value);
      return result;
    }
  }

  /// <summary>
  /// Fixes the category to Chance in the creating and converting constructors and adds
  /// experience-table, fading-table and sensitivity calls.
  /// </summary>
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [Guid("06146349-b751-6a98-5ad3-594c00ce3003")]
  
  public abstract class DiscreteChanceNode : DiscreteNode
  {
    internal DiscreteChanceNode(NetworkModel network, Core.NodeKinds.NodeKind subtype) : base(network, Core.NodeKinds.CategoryCode.Chance, subtype)
    {
    }
    
    internal unsafe DiscreteChanceNode(void* pointer) : base(pointer)
    {
    	
    }
    
    internal DiscreteChanceNode(Core.NativeHandle handle, Core.NodeKinds.NodeKind subtype) : base(handle, Core.NodeKinds.CategoryCode.Chance, subtype)
    {
      
  	}
    
    public override Node.Category GetCategory()
    {
      Node.Category result = Category.H_CATEGORY_CHANCE;
  	  return result;
    }
    
    public unsafe bool HasExperienceTable()
    {
      bool result = ExceptionIxsazo.CheckBoolean(Native.NativeMethods.HasExperienceTable(GetNativePointer()));
      return result;
    }

    public unsafe Table GetExperienceTable()
    {
      Table result = Table.GetOrCreate(Native.NativeMethods.GetExperienceTable(GetNativePointer()));
    	return result;
    }
    
    public unsafe bool HasFadingTable()
    {
      bool result = ExceptionIxsazo.CheckBoolean(Native.NativeMethods.HasFadingTable(GetNativePointer()));
      return result;
    }
    
    public unsafe Table GetFadingTable()
    {
      Table result = Table.GetOrCreate(Native.NativeMethods.GetFadingTable(GetNativePointer()));
    	return result;
    }
    
    public unsafe void ComputeSensitivityData(long state)
    {
      ExceptionIxsazo.ThrowException(Native.NativeMethods.ComputeSensitivityData(GetNativePointer(), IntegerConverter.prune(state)));
    }
  }

  /// <summary>
  /// Three ways in: allocate a new boolean chance node in a network, convert an existing discrete
  /// node by taking over its handle, or wrap an existing native pointer.
  /// </summary>
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [Guid("3f6c7060-59a1-18e2-5963-626cfaec3a6e")]
  
  public class BooleanDCNode : DiscreteChanceNode
  {
    internal BooleanDCNode(NetworkModel belongsTo) : base(belongsTo, Core.NodeKinds.NodeKind.Boolean)
    {
      
    }
    
    /// <summary>
    /// The node passed in gives up its handle to the new wrapper, and the native node is converted
    /// to a boolean chance node.
    /// </summary>
    internal BooleanDCNode(DiscreteNode node) : base(node.Handle, Core.NodeKinds.NodeKind.Boolean)
    {
      
    }
    
    internal unsafe BooleanDCNode(void* pointer) : base(pointer)
    {
      
    }
  }

  /// <summary>
  /// Fixes the category to Decision and adds queries for requisite parents and ancestors.
  /// </summary>
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [Guid("5a0651f4-b134-a48c-f29f-9c2304057fa0")]
  
  public abstract class DiscreteDecisionNode : DiscreteNode
  {
    internal DiscreteDecisionNode(NetworkModel network, Core.NodeKinds.NodeKind subtype) : base(network, Core.NodeKinds.CategoryCode.Decision, subtype)
    {
      
    }

    internal unsafe DiscreteDecisionNode(void* pointer) : base(pointer)
    {
      
    }
    
    internal DiscreteDecisionNode(Core.NativeHandle handle, Core.NodeKinds.NodeKind subtype) : base(handle, Core.NodeKinds.CategoryCode.Decision, subtype)
    {
      
    }
    
    public override Node.Category GetCategory()
    {
      Node.Category result = Category.H_CATEGORY_DECISION;
      return result;
    }
    
    public unsafe NodeList GetRequisiteParents()
    {
      NodeList result = new NodeList(Native.NativeMethods.GetRequisiteParents(GetNativePointer()));
      return result;
    }
    
    public unsafe NodeList GetRequisiteAncestors()
    {
      NodeList result = new NodeList(Native.NativeMethods.GetRequisiteAncestors(GetNativePointer()));
      return result;
    }
  }
  
  /// <summary>
  /// Same three construction paths as BooleanDCNode, with a boolean decision node as the result.
  /// </summary>
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [Guid("2036e66a-2a48-106a-d7f2-5aec67244b46")]
  
  public class BooleanDDNode : DiscreteDecisionNode
  {
    internal BooleanDDNode(NetworkModel belongsTo) : base(belongsTo, Core.NodeKinds.NodeKind.Boolean)
    {
    }
    
    internal BooleanDDNode(DiscreteNode node) : base(node.Handle, Core.NodeKinds.NodeKind.Boolean)
    {
    }
    
    internal unsafe BooleanDDNode(void* pointer) : base(pointer)
    {
    }
  }
  
  /// <summary>
  /// Fixes the category to Function for creation and conversion.
  /// </summary>
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [Guid("bddf9b24-02b2-2cca-d735-72bb25bc63ce")]
  
  public abstract class DiscreteFunctionNode : DiscreteNode
  {
    internal DiscreteFunctionNode(NetworkModel network, Core.NodeKinds.NodeKind subtype) : base(network, Core.NodeKinds.CategoryCode.Function, subtype)
    {
    }

    internal unsafe DiscreteFunctionNode(void* pointer) : base(pointer)
    {
    }
    
    internal DiscreteFunctionNode(Core.NativeHandle handle, Core.NodeKinds.NodeKind subtype) : base(handle, Core.NodeKinds.CategoryCode.Function, subtype)
    {
    }

    public override Node.Category GetCategory()
    {
      Node.Category result = Category.H_CATEGORY_FUNCTION;
      return result;
    }
  }
 
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [Guid("1ad685d4-0dc5-8661-115b-34b254bf50ae")]
  
  public class BooleanDFNode : DiscreteFunctionNode
  {
    internal BooleanDFNode(NetworkModel belongsTo) : base(belongsTo, Core.NodeKinds.NodeKind.Boolean)
    {
    }
    
    /// <summary>
    /// Conversion here accepts only a DiscreteFunctionNode, whose handle is taken over.
    /// </summary>
    internal BooleanDFNode(DiscreteFunctionNode node) : base(node.Handle, Core.NodeKinds.NodeKind.Boolean)
    {
    }
    
    internal unsafe BooleanDFNode(void* pointer) : base(pointer)
    {
    }
  }
  
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [Guid("55e96694-082e-6171-54dc-055b143db4ae")]
  
  public abstract class ConstantExpression : Expression
  {
    protected ConstantExpression()
    {
    }
  }

  /// <summary>
  /// Holds its boolean in managed memory and creates a native expression only when
  /// CreateNativeValue is called, a new one on each call.
  /// </summary>
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [Guid("46df6691-da66-e9f0-4693-08f944c9f279")]
  
  public class BooleanExpression : ConstantExpression
  {
    internal bool value;
    
    internal BooleanExpression(bool boolean)
    {
      value = boolean;
    }
 
    public bool GetBoolean()
    {
      return value;
    }
    
    public override Operator GetOperator()
    {
      Operator result = Operator.H_OPERATOR_BOOLEAN;
      return result;
    }
    
    internal override unsafe void* CreateNativeValue()
    {
      // Maps false to 0 and true to 1 for the native call; a null result is rejected by
      // ThrowIfNull.
      void* ptr = Native.NativeMethods.NewBooleanExpression((value == false)? 0 : 1);
      ExceptionIxsazo.ThrowIfNull(ptr);
      return ptr;
    }
  }
 
 }
