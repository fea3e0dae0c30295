using System;
using System.Collections.Generic;
using System.Drawing;
using BayesNet.Interop;

namespace SOLRIFEN
{

    /// <summary>
    /// Represents a generic node in the network model.
    /// </summary>
    public abstract class Node : ICloneable
    {
        /// <summary>
        /// Wrapper state that ties this managed object to its native node; every native call goes
        /// through it, and GetSelf checks it is still alive first.
        /// </summary>
        internal Callbacks.ObjectHandle handle;

        /// <summary>
        /// Enumeration of the different categories of a node.
        /// </summary>
        public enum Category
        {
            /// <summary>
            /// These values are fixed so that they can be compared with, or cast from, the codes
            /// the native layer uses for categories.
            /// </summary>
            H_CATEGORY_FUNCTION = 5,
            H_CATEGORY_INSTANCE = 6,
            H_CATEGORY_CHANCE = 7,
            H_CATEGORY_DECISION = 8,
            H_CATEGORY_UTILITY = 9
        };
        /// <summary>
        /// Enumeration of the different kinds (called <em>states</em> in the C API) of a 
        /// <see cref="Node"/>.
        /// </summary>
        public enum Kind
        {
            /// <summary>
            /// Kind values are fixed for the same reason; H_KIND_OTHER is negative so that it
            /// cannot collide with a real kind.
            /// </summary>
            H_KIND_DISCRETE = 0,
            H_KIND_CONTINUOUS = 1,
            H_KIND_OTHER = -1
        };

        /// <summary>
        /// Returns the category of a node. Currently possible categories are
        /// <see cref="Node.Category.H_CATEGORY_FUNCTION"/>,
        /// <see cref="Node.Category.H_CATEGORY_INSTANCE"/>,
        /// <see cref="Node.Category.H_CATEGORY_CHANCE"/>,
        /// <see cref="Node.Category.H_CATEGORY_DECISION"/> and
        /// <see cref="Node.Category.H_CATEGORY_UTILITY"/>.
        /// </summary>
        public abstract Category GetCategory();

        /// <summary>
        /// Returns the kind of a node. Discrete nodes has kind 
        /// <see cref="Node.Kind.H_KIND_DISCRETE"/>, continuous nodes
        /// <see cref="Node.Kind.H_KIND_CONTINUOUS"/>,
        /// and all other nodes have <see cref="Node.Kind.H_KIND_OTHER"/>
        /// </summary>
        public abstract Kind GetKind();

        /// <summary>
        /// Create a Ixsazo node.
        /// </summary>
        internal Node() { }

        /// <summary>
        /// Returns the pointer to the underlying structure that implements the C API node.
        /// </summary>
        /// @return The C API node.
        internal unsafe void* GetSelf()
        {
            // A node whose native counterpart has been deleted keeps its managed object, so
            // liveness must be checked before every native call.
            void* self;
            bool alive = handle.IsAlive();
            if (!alive)
            {
                throw new ExceptionObjectNotAlive();
            }
            // The pointer is read only after the liveness check, so a stale pointer is never
            // handed to the native layer.
            self = handle.GetPointer();
            return self;
        }

        /// <summary>
        /// Returns the pointer to the underlying structure that implements the C API node if
        /// node is not null else return a null pointer.
        /// </summary>
        /// @return The C API node.
        internal static unsafe void* GetSelfOrNullPointer(Node node)
        {
            // A null node maps to a null pointer so that optional node arguments can be passed to
            // the native layer as "none".
            return node == null ? (void*)0 : node.GetSelf();
        }

        /// <summary>
        /// Returns the pointer to the underlying structure that implements the C API node.
        /// If the node is not alive then an <see cref="ExceptionObjectNotAlive"/>
        /// exception is thrown.
        /// </summary>
        /// @return The C API node.
        internal static unsafe void* GetSelfOrThrow(Node node)
        {
            // Unlike GetSelfOrNullPointer, a null argument is an error here, and the liveness
            // check in GetSelf still applies.
            ExceptionIxsazo.ThrowArgumentIsNull(node);
            return node.GetSelf();
        }

        /// <summary>
        /// Determines whether this node is alive.
        /// </summary>
        /// <returns> true if and only if this node is alive.
        /// </returns>
        public bool IsAlive()
        {
            return handle.IsAlive();
        }


        /// <summary>
        /// Create a Ixsazo node associated with a C API node.
        /// </summary>
        /// <param name="model">The network model to which the node is added.</param>
        /// <param name="category">The category of the new node.</param>
        /// <param name="kind">The kind of the new node.</param>
        /// <param name="type">The type of the new node.</param>
        internal unsafe Node(NetworkModel model, Callbacks.Constants.NodeCategory category, Callbacks.Constants.NodeKind kind, Callbacks.Constants.NodeSubtype type)
        {
            // The model is checked for null and liveness before creation, so the native layer
            // never receives a missing or dead model.
            ExceptionIxsazo.ThrowArgumentIsNull(model);
            ExceptionIxsazo.ThrowArgumentNotAlive(!model.IsAlive());

            void* self;
            // The native node is created first; it is attached to this managed object only after
            // creation succeeds.
            self = NativeBridge.CreateNodeOfKind(
                    model.GetNativeHandle(), category, kind, type, 0);
            // Attach links both directions: the managed handle points to the native node and the
            // native node records the handle.
            Attach(this, self);
        }

        private static unsafe void Attach(Node node, void* self)
        {
            // A failed native creation returns null; throwing here stops a handle from ever
            // wrapping a null pointer.
            ExceptionIxsazo.ThrowIfNull(self);
            {
                // The handle must be assigned before the next line, because GetSelf reads it.
                node.handle = new Callbacks.ObjectHandle(node, self);
                // Storing the handle's registration in the native node is what lets GetNodeOfSelf
                // later return this same managed object.
                NativeBridge.SetNodeKey(node.GetSelf(),
                    Callbacks.HandleRegistry.Register(node.handle));
            }
        }

        internal unsafe Node(void* self)
        {
            Attach(this, self);
        }

        /// <summary>
        /// Used when an existing node is converted to another subclass: the new object takes over
        /// the handle of the old one.
        /// </summary>
        internal unsafe Node(Callbacks.ObjectHandle id)  /* CreateFromId */
        {
            // The previous managed owner of the handle is detached and given a handle with a null
            // pointer. From then on only the new object refers to the native node.
            Node node = (Node)id.GetOwner();
            node.handle = new Callbacks.ObjectHandle(node, (void*)0);
            handle = id;
            // The handle is repointed to this object, so later lookups from the native side
            // resolve to the converted node.
            handle.SetOwner(this);
        }


        /// <summary>
        /// Deletes the underlying C API node.
        /// </summary>
        public unsafe void Delete()
        {
            ExceptionIxsazo.ThrowException(NativeBridge.DeleteNode(GetSelf()));
        }

        /// <summary>
        /// Maps a native node pointer to its managed wrapper. An existing wrapper is reused;
        /// otherwise a wrapper of the matching subclass is created.
        /// </summary>
        internal static unsafe Node GetNodeOfSelf(void* self)
        {
            Callbacks.Constants.NodeSubtype type;
            Callbacks.Constants.NodeKind kind;
            // A null pointer here means the preceding native call failed, so the pending native
            // error is raised.
            if ((nuint)self == 0)
            {
                ExceptionIxsazo.ThrowException();
                return null;
            }

            int index;
            Node newNode = null;

            // An index of -1 means no managed wrapper is registered yet; any other value finds the
            // wrapper created earlier.
            index = NativeBridge.GetNodeKey(self);
            if (index != -1)
            {
                // Returning the registered object keeps one managed wrapper per native node, so
                // user data and identity stay the same.
                newNode = (Node)Callbacks.HandleRegistry.Lookup(index).GetOwner();
                return newNode;
            }

            // Dispatch is on category, then kind, then type. Each combination not listed below
            // raises an error instead of producing a wrong subclass.
            Callbacks.Constants.NodeCategory category;
            if ((category = NativeBridge.GetNodeCategory(self)) == Callbacks.Constants.NodeCategory.Function)
            {
                // In the function category, one kind maps to the plain FunctionNode; the discrete
                // kind continues on to the state type.
                if ((kind = NativeBridge.GetNodeKind(self)) == Callbacks.Constants.NodeKind.Other)
                {
                    newNode = new FunctionNode(self);
                }
                else if (kind == Callbacks.Constants.NodeKind.Discrete)
                {
                    if ((type = NativeBridge.GetNodeSubtype(self)) == Callbacks.Constants.NodeSubtype.Labelled)
                    {
                        newNode = new LabelledDFNode(self);
                    }
                    else if (type == Callbacks.Constants.NodeSubtype.Boolean)
                    {
                        newNode = new BooleanDFNode(self);
                    }
                    else if (type == Callbacks.Constants.NodeSubtype.Numbered)
                    {
                        newNode = new NumberedDFNode(self);
                    }
                    else if (type == Callbacks.Constants.NodeSubtype.Interval)
                    {
                        newNode = new IntervalDFNode(self);
                    }
                    else
                    {
                        ExceptionIxsazo.ThrowException();
                        throw new ExceptionError();
                    }
                }
                else
                {
                    ExceptionIxsazo.ThrowException();
                    throw new ExceptionError();
                }
            }
            else if (category == Callbacks.Constants.NodeCategory.Instance)
            {
                newNode = new InstanceNode(self);
            }
            else if (category == Callbacks.Constants.NodeCategory.Chance)
            {
                if ((kind = NativeBridge.GetNodeKind(self)) == Callbacks.Constants.NodeKind.Discrete)
                {
                    if ((type = NativeBridge.GetNodeSubtype(self)) == Callbacks.Constants.NodeSubtype.Labelled)
                    {
                        newNode = new LabelledDCNode(self);
                    }
                    else if (type == Callbacks.Constants.NodeSubtype.Boolean)
                    {
                        newNode = new BooleanDCNode(self);
                    }
                    else if (type == Callbacks.Constants.NodeSubtype.Numbered)
                    {
                        newNode = new NumberedDCNode(self);
                    }
                    else if (type == Callbacks.Constants.NodeSubtype.Interval)
                    {
                        newNode = new IntervalDCNode(self);
                    }
                    else
                    {
                        ExceptionIxsazo.ThrowException();
                        throw new ExceptionError();
                    }
                }
                else if (kind == Callbacks.Constants.NodeKind.Continuous)
                {
                    newNode = new ContinuousChanceNode(self);
                }
                else
                {
                    ExceptionIxsazo.ThrowException();
                    throw new ExceptionError();
                }

            }
            else if (category == Callbacks.Constants.NodeCategory.Decision)
            {
                // Decision nodes exist only in the discrete kind, so any other kind is treated as
                // an error.
                if ((kind = NativeBridge.GetNodeKind(self)) != Callbacks.Constants.NodeKind.Discrete)
                {
                    ExceptionIxsazo.ThrowException();
                    throw new ExceptionError();
                }

                if ((type = NativeBridge.GetNodeSubtype(self)) == Callbacks.Constants.NodeSubtype.Labelled)
                {
                    newNode = new LabelledDDNode(self);
                }
                else if (type == Callbacks.Constants.NodeSubtype.Boolean)  
                {
                    newNode = new BooleanDDNode(self);
                }
                else if (type == Callbacks.Constants.NodeSubtype.Numbered)  
                {
                    newNode = new NumberedDDNode(self);
                }
                else if (type == Callbacks.Constants.NodeSubtype.Interval)  
                {
                    newNode = new IntervalDDNode(self);
                }
                else
                {
                    ExceptionIxsazo.ThrowException();
                    throw new ExceptionError();
                }
            }
            else if (category == Callbacks.Constants.NodeCategory.Utility)
            {
                newNode = new UtilityNode(self);
            }
            else
            {
                ExceptionIxsazo.ThrowException();
                throw new ExceptionError();
            }
            return newNode;
        }

        
        /// <summary>
        /// Sets the name of this node. Nodes with empty and null names can be added to a network
        /// model.
        /// </summary>
        /// <param name="name">The name to set. May not be null.
        /// @throws ExceptionUnknown
        ///        if there is a problem setting the name of the node.</param>
        public unsafe void SetName(string name)
        {
            // A null name is passed straight to the native layer; its result code decides whether
            // an exception is raised.
            ExceptionIxsazo.ThrowException(NativeBridge.SetNodeName(GetSelf(), name));
        }

        /// <summary>
        /// Returns the name associated with this node. Returns null if no name has been
        /// associated with the node.
        /// </summary>
        /// <returns> the name of the node.
        /// @throws ExceptionUnknown
        ///          if there is a problem with retrieving the name.
        /// </returns>
        public unsafe string GetName()
        {
            return ExceptionIxsazo.CheckString((NativeBridge.GetNodeName(GetSelf())));
        }

        /// <summary>
        /// Adds newParent as a parent of this node. The parent and child nodes must belong to the
        /// same network model. In addition, the operation cannot create a directed cycle in the 
        /// directed graph of the network model.
        /// </summary>
        /// <param name="newParent">The proposed new parent node. May not be null.
        ///
        /// @throws ExceptionLogic
        ///          if newParent and this nodes do not belong to the same network model or if
        ///          this operation adds a directed cycle.
        ///
        /// @throws ExceptionUnknown
        ///          if there is a problem with adding the new parent.
        /// </param>
        public unsafe void AddParent(Node newParent)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(newParent);
            ExceptionIxsazo.ThrowArgumentNotAlive(!newParent.IsAlive());
            // The native layer rejects nodes from different models and edges that would form a
            // cycle; those failures surface through its result code.
            ExceptionIxsazo.ThrowException(NativeBridge.AddNodeParent((GetSelf()), newParent.GetSelf()));
        }

        /// <summary>
        /// Adds this node to the inputs of the network model that this node belongs to. For more
        /// information see, <see cref="NetworkModel.GetInputs"/>.
        /// </summary>
        public unsafe void AddToInputs()
        {
            ExceptionIxsazo.ThrowException(NativeBridge.AddNodeToInputs((GetSelf())));
        }

        /// <summary>
        /// Adds this node to the outputs of the network model that this node belongs to. For more
        /// information see, <see cref="NetworkModel.GetOutputs"/>.
        /// </summary>
        public unsafe void AddToOutputs()
        {
            ExceptionIxsazo.ThrowException(NativeBridge.AddNodeToOutputs((GetSelf())));
        }

        /// <summary>
        /// Clones this node.
        /// </summary>
        ///
        /// <returns>  A copy of this node.
        ///
        /// @throws ExceptionUnknown
        ///          if there is a problem cloning the node.</returns>
        public unsafe Object Clone()
        {
            // MemberwiseClone would share the original's handle, so Attach replaces it with a new
            // handle for the native copy.
            Node thisClone = (Node)MemberwiseClone();
            void* cloneSelf = NativeBridge.CloneNode((GetSelf()));
            // If the native clone fails and returns null, Attach throws before the clone can be
            // returned.
            Attach(thisClone, cloneSelf);
            return thisClone;
        }

        /// <summary>
        /// Determines whether evidence has been entered directly in this node, i.e. through a call
        /// to some enter or select function.
        /// </summary>
        /// <returns>true if evidence has been entered in this node.
        /// @throws ExceptionUnknown
        ///          if there is a problem with determining whether evidence has been
        ///          entered in the node.</returns>
        public unsafe bool EvidenceIsEntered()
        {
            return ExceptionIxsazo.CheckBoolean((NativeBridge.NodeEvidenceIsEntered((GetSelf()))));
        }

        /// <summary>
        /// Determines whether evidence has been propagated to this node, either directly to the
        /// node or indirectly to some other node that is a child or a parent of this node.
        /// </summary>
        ///
        ///<returns> true if evidence has been propagated to this node.
        ///
        ///  @throws ExceptionUnknown
        ///          if there is a problem with determining whether evidence has
        ///          been propagated to the node. </returns>
        public unsafe bool EvidenceIsPropagated()
        {
            return ExceptionIxsazo.CheckBoolean(NativeBridge.NodeEvidenceIsPropagated((GetSelf())));
        }

        /// <summary>
        /// Determines whether this node requires propagation with respect to evidence.
        ///
        /// The return value indicates that some pieces of evidence has changed since the last
        /// invocation of <see cref="Domain.PropagateEvidence"/> in the domain, to which this node
        /// belongs. It is not possible to determine if the change in evidence propagates to a
        /// change in the results of the domain, which may also have been changed by modifications
        /// to the domain since the last propagation of evidence.
        /// </summary>
        /// <returns>true if the node requires propagation and  false otherwise.
        /// @throws ExceptionUnknown
        ///          if there is a problem with determining whether the node requires
        ///          propagation.</returns>
        public unsafe bool EvidenceToPropagate()
        {
            return ExceptionIxsazo.CheckBoolean(
                    (NativeBridge.NodeEvidenceToPropagate((GetSelf()))));
        }

        /// <summary>
        /// Returns the value of an attribute of this node. The attribute is uniquely identified by
        /// its key.
        /// </summary>
        /// <param name="key">The key to identify the value being retrieved.
        /// </param>
        /// <returns>The value identified by the specified key. A null value is returned if no
        /// value is associated with the key.
        /// @throws ExceptionLogic
        ///          if key is null.
        /// @throws ExceptionUnknown
        ///          if there is a problem retrieving the attribute.</returns>
        public unsafe string GetAttribute(string key)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(key);
            // CheckString turns a null result into an exception only when the native layer reports
            // an error. Otherwise null means the key has no value.
            return ExceptionIxsazo.CheckString(((NativeBridge.GetNodePropertyValue((GetSelf()), key))));
        }

        /// <summary>
        /// Returns all attributes of this node.
        /// </summary>
        /// <returns>An array containing a copy of all the attributes of the node.
        ///
        /// @throws ExceptionUnknown
        ///          if there is a problem retrieving the attributes.</returns>
        public unsafe List<Attribute> GetAttributes()
        {
            System.Collections.Generic.List<Attribute> attributes;
            void* list = NativeBridge.GetNodeFirstAttribute(GetSelf());
            attributes = Attribute.GetList(list);
            return attributes;
        }

        /// <summary>
        /// Retrieves an iterator for the children of this node.
        /// </summary>
        /// <returns>An iterator for the children of this node.
        ///
        /// @throws ExceptionUnknown
        ///         if there is a problem getting an iterator  for the children of this
        ///         node.</returns>
        public unsafe NodeList GetChildren()
        {
            return new NodeList(NativeBridge.GetNodeChildList(GetSelf()));
        }

        /// <summary>
        /// Returns the constraint (i.e. <see cref="NetworkModel.Constraint.H_CONSTRAIN_NONE"/>,
        /// <see cref="NetworkModel.Constraint.H_CONSTRAIN_P"/> and
        /// <see cref="NetworkModel.Constraint.H_CONSTRAIN_C"/>) of the edge from this node to node.
        /// </summary>
        /// <param name="node">A node that must be a child or a parate of this node. May not be null.
        ///
        /// @return The edge constraint.
        /// @throws ExceptionLogic
        ///         if the node parameter is not a child or a parent of this node.
        /// @throws ExceptionUnknown
        ///          if there is a problem with returning the edge constraint.</param>
        public unsafe NetworkModel.Constraint GetEdgeConstraint(Node node)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(node);
            ExceptionIxsazo.ThrowArgumentNotAlive(!node.IsAlive());
            NetworkModel.Constraint constraint;
            Callbacks.Constants.EdgeConstraint apiConstraint;
            apiConstraint = NativeBridge.GetNodeEdgeConstraint((GetSelf()), node.GetSelf());
            // The constraint is returned by value, not as a status code, so the native error state
            // must be checked separately before the cast.
            ExceptionIxsazo.ThrowException();
            // The cast relies on NetworkModel.Constraint using the same numeric values as the
            // native constraint codes.
            constraint = (NetworkModel.Constraint)apiConstraint;
            return constraint;
        }

        /// <summary>
        /// Retrieves the network model to which this node belongs.
        /// </summary>
        ///
        /// <returns> The network model; may not be null.
        ///
        /// @throws ExceptionUnknown
        ///          if there is a problem retrieving the network model to which the node
        ///          belongs.</returns>
        public unsafe NetworkModel GetHome()
        {
            NetworkModel home;
            // A node belongs to either a class or a domain. The class is checked first, then the
            // domain.
            void* homeSelf = NativeBridge.GetNodeTablePointer(GetSelf());
            if ((nuint)homeSelf != 0)
            { /* Node is the master in a class. */
                home = (NetworkModel)
                        Callbacks.HandleRegistry.Lookup
                        (NativeBridge.GetDomainKey(homeSelf)).GetOwner();
            }
            else
            {
                homeSelf = NativeBridge.GetNodeLinkHandle(GetSelf());
                if ((nuint)homeSelf != 0)
                {   /* Node is a translated node. */
                    home = (NetworkModel)
                            Callbacks.HandleRegistry.Lookup
                            (NativeBridge.GetDomainKey(homeSelf)).GetOwner();
                }
                else
                {   /* Failure? Shouldn't happen. */
                    // A node with neither a class nor a domain as home is treated as an internal
                    // error.
                    throw new ExceptionError();
                }
            }
            return home;
        }

        /// <summary>
        /// Retrieves the network class to which this node belongs. Returns null if the node does
        /// not belong to a network class.
        /// </summary>
        ///
        /// <returns>The class, or null, if the node does not belong to a network
        /// class.
        ///
        /// @throws ExceptionUnknown
        ///          if there is a problem retrieving the class to which the node
        ///          belongs.</returns>
        ///
        public unsafe Class GetHomeClass()
        {
            Class homeClass;
            void* classSelf = NativeBridge.GetNodeTablePointer(GetSelf());
            if ((nuint)classSelf != 0)
            {
                homeClass = (Class)Callbacks.HandleRegistry.Lookup(
                        NativeBridge.GetDomainKey(classSelf)).GetOwner();
            }
            else
            {
                homeClass = null;
            }
            return homeClass;
        }

        /// <summary>
        /// Retrieves the network domain to which this node belongs.
        /// </summary>
        /// <returns> The network domain; or null if the node does not belong to a network domain.
        /// @throws ExceptionUnknown
        ///          if there is a problem retrieving the domain to which the node
        ///          belongs.</returns>
        public unsafe Domain GetHomeDomain()
        {
            Domain homeDomain;
            // A null domain pointer here is a valid answer (the node belongs to a class) and is
            // not an error.
            void* domainSelf = NativeBridge.GetNodeLinkHandle(GetSelf());
            if ((nuint)domainSelf != 0)
            {
                homeDomain = (Domain)Callbacks.HandleRegistry.Lookup(NativeBridge.GetDomainKey(domainSelf)).GetOwner();
            }
            else
            {
                homeDomain = null;
            }
            return homeDomain;
        }

        /// <summary>
        /// Returns an expression representing the value of this node in a paricular instance. This
        /// operation can only be applied to the nodes of a class.
        /// </summary>
        /// <returns>An expression that represents the value of this node in a particular class
        /// instance.
        /// @throws ExceptionUnknown
        ///          if there is a problem determining the instance expression.</returns>
        public unsafe Node GetInstance()
        {
            return GetNodeOfSelf(
                    NativeBridge.GetNodeInstance(GetSelf()));
        }

        /// <summary>
        /// Retrieves the <code>JunctionTree</code> used to initialize the domanin to which this
        /// node belongs.
        /// </summary>
        /// <returns>The junction tree; nay be null.
        ///
        /// @throws ExceptionUnknown
        ///          if there is a problem retrieving the junction tree.</returns>
        public unsafe JunctionTree GetJunctionTree()
        {
            return JunctionTree.FromNativeHandle(
                    NativeBridge.GetNodeJunctionTree(GetSelf()));
        }

        /// <summary>
        /// Returns the label associated with this node. Currently, labels are unused except for the
        /// BNF save and load functions, and may be used by applications for other purposes in the
        /// future.
        /// </summary>
        ///
        /// <returns>The label or null if no label has been associated with the node.
        /// @throws ExceptionUnknown
        ///          if there is a problem with retrieving the label.</returns>
        public unsafe string GetLabel()
        {
            return ExceptionIxsazo.CheckString(NativeBridge.GetNodeDescription(GetSelf()));
        }

        /// <summary>
        /// Retrieves the master node of the node, if it has one. The master node may be null.
        /// </summary>
        ///
        /// <returns> The master node, or null if the node has no master node.
        ///
        /// @throws ExceptionUnknown
        ///          if there is a problem getting the master instance.</returns>
        public unsafe Node GetMaster()
        {
            Node master;
            void* masterSelf = NativeBridge.GetNodeMetadataHandle(GetSelf());
            // Having no master is a normal result here; without this check GetNodeOfSelf would
            // treat the null as an error.
            if ((nuint)masterSelf == 0)
            {
                master = null;
            }
            else
            {
                master = GetNodeOfSelf(masterSelf);
            }
            return master;
        }

        /// <summary>
        /// Retrieves an iterator to the parents of this node.
        /// </summary>
        /// <returns>An iterator to the parents of this node.
        ///
        /// @throws ExceptionUnknown
        ///          if there is a problem getting an iterator for the parents of this
        ///          node.</returns>
        public unsafe NodeList GetParents()
        {
            return new NodeList(NativeBridge.GetNodeParentList(GetSelf()));
        }

        /// <summary>
        /// Sets the position of this node.
        /// </summary>
        /// <param name="position">The node's new position.
        ///
        /// @throws ExceptionUnknown
        ///         if there is a problem setting the position of the
        ///          node.</param>
        public unsafe void SetPosition(Point position)
        {
            // Point is a value type, so this argument check cannot catch a missing position.
            ExceptionIxsazo.ThrowArgumentIsNull(position);
            ExceptionIxsazo.ThrowException(
            NativeBridge.SetNodePosition((GetSelf()), position.X, position.Y));
        }

        /// <summary>
        /// Gets the node user data.
        /// </summary>
        /// <returns>The node user data or null if none has been set.</returns>
        public Object GetUserData()
        {
            // User data is held by the managed handle and never passed to the native layer, so any
            // object can be stored.
            return handle.GetUserData();
        }

        /// <summary>
        /// Sets the node user data.
        /// </summary>
        /// <param name="data">The new node user data (may be null to remove the data).</param>
        public void SetUserData(Object data)
        {
            handle.SetUserData(data);
        }

        /// <summary>
        /// Returns the set of sources.
        /// </summary>
        /// <returns>The set of sources.
        ///
        /// @throws ExceptionUnknown
        ///          if there is a problem with retrieving the set of sources.</returns>
        public unsafe NodeList GetSource()
        {
            return new NodeList(NativeBridge.GetNodeSource(GetSelf()));
        }

        /// <summary>
        /// Determines whether likelihood has been entered directly in the node.
        /// </summary>
        /// <returns>true if likelihood has been entered in the node.
        /// @throws ExceptionUnknown
        ///          if there is a problem determining whether likelihood has been
        ///          entered in the node.</returns>
        public unsafe bool LikelihoodIsEntered()
        {
            return ExceptionIxsazo.CheckBoolean(
                    NativeBridge.NodeLikelihoodIsEntered(GetSelf()));
        }

        /// <summary>
        /// Determines whether likelihood has been propagated to the node.
        /// </summary>
        /// <returns>true if likelihood has been propagated to the node.
        /// @throws ExceptionUnknown
        ///          if there is a problem detemining whether likelihood has been
        ///          propagated to the node.</returns>
        public unsafe bool LikelihoodIsPropagated()
        {
            return ExceptionIxsazo.CheckBoolean(
                    NativeBridge.NodeLikelihoodIsPropagated((GetSelf())));
        }

        /// <summary>
        /// Removes this node from the inputs of the network model that this node belongs to. For
        /// more information see,
        /// <see cref="NetworkModel.GetInputs"/>.
        /// </summary>
        public unsafe void RemoveFromInputs()
        {
            ExceptionIxsazo.ThrowException(NativeBridge.RemoveNodeFromInputs((GetSelf())));
        }

        /// <summary>
        /// Removes this node from the outputs of the network model that this node belongs to. For
        /// more information see,
        /// <see cref="NetworkModel.GetOutputs"/>.
        /// </summary>
        public unsafe void RemoveFromOutputs()
        {
            ExceptionIxsazo.ThrowException(NativeBridge.RemoveNodeFromOutputs((GetSelf())));
        }

        /// <summary>
        /// Removes parent as a parent of this node. The parent and child nodes must both be alive
        /// and they must belong to the same network model.
        /// </summary>
        /// <param name="parent">The node to remove as a parent. May not be null.
        ///
        /// @throws ExceptionLogic
        ///          is the node is not a parent of this node.
        ///
        /// @throws ExceptionUnknown
        ///          if there is a problem with removing this node.</param>
        public unsafe void RemoveParent(Node parent)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(parent);
            ExceptionIxsazo.ThrowArgumentNotAlive(!parent.IsAlive());
            ExceptionIxsazo.ThrowException(NativeBridge.RemoveNodeParent((GetSelf()), parent.GetSelf()));
        }

        /// <summary>
        /// Reverses the direction of the edge between from this node to node.
        /// </summary>
        /// <param name="node">The node whose mutual edge will be reversed with this node.
        /// @throws ExceptionLogic
        ///         if this operation will result in a directed cycle, if either of the
        ///         nodes do not belong to the network model or if one of the nodes are
        ///        not a parent or child of the other.
        /// @throws ExceptionUnknown
        ///         if there is a problem with reversing edges.</param>
        public unsafe void ReverseEdge(Node node)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(node);
            ExceptionIxsazo.ThrowArgumentNotAlive(!node.IsAlive());
            ExceptionIxsazo.ThrowException(
                                NativeBridge.ReverseNodeEdge((GetSelf()),
                                        node.GetSelf()));
        }
        /// <summary>
        /// Assigns a new value to an attribute of this node. The attribute is uniquely identified
        /// by its key.
        /// </summary>
        /// <param name="key">The unique key. May not be null.
        /// @throws ExceptionLogic
        ///          if key is null.
        /// @throws ExceptionUnknown
        ///          if there is a problem assigning value to the attribute.</param>
        /// <param name="value">The new value.</param>
        public unsafe void SetAttribute(string key, string value)
        {
            // The key is checked for null before the native call.
            ExceptionIxsazo.ThrowArgumentIsNull(key == null);
            ExceptionIxsazo.ThrowException((NativeBridge.SetNodeAttribute((GetSelf()), key, value)));
        }
        /// <summary>
        /// Sets attributes according to the attributes in the specified list. Every attribute of
        /// the list is transferred to the node.
        /// </summary>
        /// <param name="attributes">The attributes to set.
        /// </param>
        public unsafe void SetAttributes(List<Attribute> attributes)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(attributes);
            // Fails early if the node is not alive, before any attribute is read.
            GetSelf();
            // Every element is checked before any is applied, so a null entry leaves all
            // attributes unchanged.
            foreach (Attribute attribute in attributes)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(attribute == null);
        }

            // Attributes are applied one at a time. A native failure partway through leaves the
            // earlier ones set.
            foreach (Attribute attribute in attributes)
            {
            ExceptionIxsazo.ThrowException(
                    NativeBridge.SetNodeAttribute((GetSelf()), attribute.GetKey(),
                            attribute.GetValue()));
            }
        }

        /// <summary>
        /// Sets the constraint of the edge from this node to node.
        /// </summary>
        /// <param name="node">Edge leading from this node. May not be null. 
        /// </param>
        /// <param name="constraint">The new constraint.
        /// @throws ExceptionLogic
        ///          if node is not a child or a parent of this node or if the proposed 
        ///          constraint is not valid.
        ///
        /// @throws ExceptionUnknown
        ///          if it problem setting the constraint.</param>
        public unsafe void SetEdgeConstraint(Node node, NetworkModel.Constraint constraint)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(node);
            ExceptionIxsazo.ThrowArgumentNotAlive(!node.IsAlive());
            ExceptionIxsazo.ThrowException(
                                NativeBridge.SetNodeEdgeConstraint((GetSelf()),
                                        node.GetSelf(),
                                            (Callbacks.Constants.EdgeConstraint)constraint));
        }

        /// <summary>
        /// Sets the label associated with the node. Currently, labels are unused except for the
        /// BNF save and load functions, and may be used by applications for other purposes in the
        /// future.
        /// </summary>
        /// <param name="label">The new label.
        /// @throws ExceptionUnknown
        ///          if there is a problem with setting the label.</param>
        public unsafe void SetLabel(String label)
        {
            ExceptionIxsazo.ThrowException(NativeBridge.SetNodeLabel((GetSelf()), label));
        }

        /// <summary>
        /// Switches a parent of this node with a new node.
        /// </summary>
        /// <param name="oldParent">The parent of this node to be switced. May not be null.
        /// </param>
        /// <param name="newParent">The new node replacing old parent. May not be null.
        ///
        /// @throws ExceptionLogic
        ///          if oldParent is not a parent of this node.  If for example
        ///          newParent and this nodes do not belong to the same network
        ///          model.
        ///
        /// @throws ExceptionUnknown
        ///          if there is a problem with switching the parents.</param>
        public unsafe void SwitchParent(Node oldParent, Node newParent)
        {
            // Both arguments are checked before either is used, so neither the liveness check nor
            // the native call sees a null.
            ExceptionIxsazo.ThrowArgumentIsNull(oldParent == null || newParent == null);
            ExceptionIxsazo.ThrowArgumentNotAlive(!oldParent.IsAlive() || !newParent.IsAlive());
            ExceptionIxsazo.ThrowException(
                                NativeBridge.SwitchNodeParent((GetSelf()),
                                        oldParent.GetSelf(), 
                                            newParent.GetSelf()));
        }

        /// <summary>
        /// Gets the model of this node.
        /// </summary>
        ///
        /// <returns>   The model of this node. May be null.
        ///
        /// @throws ExceptionUnknown if there is a problem retrieving the model of the node.</returns>
        public unsafe Model GetModel()
        {
            Model model;

            void* modelSelf = NativeBridge.GetNodeClusterHandle(GetSelf());
            model = Model.FromHandle(modelSelf);
            return model;
        }

        /// <summary>
        /// Get a reference to the table of the node.
        /// </summary>
        ///
        /// <returns>   The table of this node.
        ///
        /// <exception cref="ExceptionUnknown">
        ///     if an error occurs retrieving the table of the node.</exception></returns>
        public unsafe Table GetTable()
        {
            return Table.GetOrWrap(NativeBridge.GetNodeOwnerHandle(GetSelf()));
        }

        /// <summary>
        /// Create a temporal clone of this node and returns the clone.
        /// </summary>
        ///
        /// <returns>   A temporal clone of this node.
        ///
        /// <exception cref="ExceptionUnknown">
        ///     if an error occurs while creating the temporal clone.</exception></returns>
        public unsafe Node CreateTemporalClone()
        {
            // The native call returns null on failure, and GetNodeOfSelf turns that into an
            // exception.
            return GetNodeOfSelf(NativeBridge.CreateNodeTemporalClone(GetSelf()));
        }

        /// <summary>
        /// Return the temporal clone for this node if the node has a temporal clone.
        /// </summary>
        ///
        /// <returns>   The temporal clone or null.
        ///
        /// <exception cref="ExceptionUnknown">
        ///     if an error occurs while retrieving the temporal clone.</exception></returns>
        public unsafe Node GetTemporalClone()
        {
            // A null pointer from the native layer is passed to GetNodeOfSelf, which raises the
            // pending native error instead of returning null.
            return GetNodeOfSelf(NativeBridge.GetNodeFrontHandle(GetSelf()));
        }

        /// <summary>
        /// Return the temporal master for this node if the node is a temporal clone.
        /// </summary>
        ///
        /// <returns>   The temporal master or null.
        ///
        /// <exception cref="ExceptionUnknown">
        ///     if an error occurs while retrieving the temporal master.</exception></returns>
        public unsafe Node GetTemporalMaster()
        {
            return GetNodeOfSelf(NativeBridge.GetNodeLinkedHandle(GetSelf()));
        }
    }
}
