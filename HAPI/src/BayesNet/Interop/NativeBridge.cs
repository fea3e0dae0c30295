/*
 * Wraps the native engine's C entry points in static methods that take and return untyped
 * pointers, so the rest of the managed code can hold engine objects as plain void* handles. Each
 * wrapper casts its handle to the native record type that the entry point expects. It also
 * converts managed enums to native enums by numeric value and casts native error codes back into
 * ReturnCode. Strings cross as native byte buffers: the wrapper converts them, makes the call,
 * frees its own buffers, and frees a returned buffer only in the few wrappers that take ownership
 * of it. Node lists become temporary native arrays that are freed after the call, and callback
 * delegates are kept reachable until the native call returns.
 */
namespace BayesNet.Interop {
    using System.Collections.Generic;
    using Callbacks;
    using static Callbacks.Constants;
    
    
    /// <summary>
    /// Has no fields, so all state lives in the engine behind the handles. No method here checks a
    /// handle's kind: passing a node where a domain is expected reinterprets the memory without any
    /// error on the managed side.
    /// </summary>
    internal class NativeBridge {
        /// <summary>
        /// Uses the same free routine that the label, text and list wrappers below call after
        /// copying a result, and that the node-array conversions are released with. A pointer
        /// passed here is released once, and any later use of it reads freed memory.
        /// </summary>
        public static unsafe void FreeHandle(void* handle) {
            NativeMethods.free(handle);
        }
        /// <summary>
        /// The engine's new domain pointer comes back as-is. Nothing here tests it, so any check
        /// for a null handle is left to the caller.
        /// </summary>
        public static unsafe void* CreateDomain() {
            return NativeMethods.CreateDomain();
        }
        /// <summary>
        /// The native code is cast to the managed ErrorCode by value, so the two enums must keep
        /// identical numbering for a token to mean the same thing on both sides.
        /// </summary>
        public static ErrorCode GetErrorCode() {
            return ((ErrorCode)(NativeMethods.GetErrorCode()));
        }
        /// <summary>
        /// The managed token is cast to the native enum by value before the lookup. The returned
        /// text is copied into a managed string, and this wrapper never frees the native buffer.
        /// </summary>
        public static unsafe string GetErrorName(ErrorCode token) {
            return NativeMethods.FromNativeString(NativeMethods.GetErrorName(((NativeErrorCode)(token))));
        }
        /// <summary>
        /// Follows the same path as GetErrorName, with the description text in place of the name.
        /// </summary>
        public static unsafe string GetErrorDescription(ErrorCode token) {
            return NativeMethods.FromNativeString(NativeMethods.GetErrorDescription(((NativeErrorCode)(token))));
        }
        /// <summary>
        /// Most ReturnCode results are native token values cast across. Their meaning is whatever
        /// the shared enum defines.
        /// </summary>
        public static unsafe ReturnCode DeleteDomain(void* domain) {
            // The untyped pointer is reinterpreted as the domain record, the same cast that every
            // domain wrapper in this class applies. The engine's status comes back as ReturnCode
            // by value.
            return ((ReturnCode)(NativeMethods.DeleteDomain(((NativeRecord2112*)(domain)))));
        }
        /// <summary>
        /// Makes an empty class collection. Classes are then created inside it with CreateClass,
        /// which takes this handle.
        /// </summary>
        public static unsafe void* CreateClassCollection() {
            return NativeMethods.CreateClassCollection();
        }
        /// <summary>
        /// Collection handles are cast to NativeRecord48A, the type shared by the group user-data,
        /// key, lookup, label and save wrappers.
        /// </summary>
        public static unsafe ReturnCode DeleteClassCollection(void* group) {
            return ((ReturnCode)(NativeMethods.DeleteClassCollection(((NativeRecord48A*)(group)))));
        }
        /// <summary>
        /// The new class pointer is returned untyped. It is the handle that CreateDomainFromClass,
        /// CreateInstanceNode, SetClassName and the other class wrappers cast to NativeBlock2112.
        /// </summary>
        public static unsafe void* CreateClass(void* group) {
            return NativeMethods.CreateClass(((NativeRecord48A*)(group)));
        }
        public static unsafe ReturnCode DeleteClass(void* table) {
            return ((ReturnCode)(NativeMethods.DeleteClass(((NativeBlock2112*)(table)))));
        }
        /// <summary>
        /// Takes a class handle and returns a domain pointer. From here on the result goes to the
        /// NativeRecord2112 wrappers, not to the class ones.
        /// </summary>
        public static unsafe void* CreateDomainFromClass(void* table) {
            return NativeMethods.CreateDomainFromClass(((NativeBlock2112*)(table)));
        }
        /// <summary>
        /// Node handles throughout this class are cast to NativeRecord576. This one hands the node
        /// to the engine's delete and returns its status.
        /// </summary>
        public static unsafe ReturnCode DeleteNode(void* node) {
            return ((ReturnCode)(NativeMethods.DeleteNode(((NativeRecord576*)(node)))));
        }
        /// <summary>
        /// The name is converted to a native buffer that is freed only after the call returns, so
        /// the engine must copy the text if it keeps it. The status is held in a local so that the
        /// free can run before the return; every other string setter here follows the same pattern.
        /// </summary>
        public static unsafe ReturnCode SetNodeName(void* node, string name) {
            sbyte* nativeName = NativeMethods.ToNativeString(name);
            NativeErrorCode result = NativeMethods.SetNodeName(((NativeRecord576*)(node)), nativeName);
            NativeMethods.FreeNativeString(nativeName);
            return ((ReturnCode)(result));
        }
        /// <summary>
        /// The engine's string is copied into a managed string and left unfreed. GetPropertyLabel,
        /// DataSetToCsvString, GetModelDescription and GetGroupLabel differ: they free the buffer
        /// they receive.
        /// </summary>
        public static unsafe string GetNodeName(void* node) {
            return NativeMethods.FromNativeString(NativeMethods.GetNodeName(((NativeRecord576*)(node))));
        }
        /// <summary>
        /// Category, kind and subtype are each cast to their native enum by numeric value, so all
        /// three managed enums must mirror the native numbering. The option is passed through as a
        /// plain int.
        /// </summary>
        public static unsafe void* CreateNodeOfKind(void* domain, NodeCategory mode, NodeKind kind, NodeSubtype status, int option) {
            return NativeMethods.CreateNodeOfKind(((NativeRecord2112*)(domain)), ((NativeNodeCategory)(mode)), ((NativeNodeKind)(kind)), ((NativeNodeSubtype)(status)), option);
        }
        public static unsafe void* GetModelRootHandle(void* domain) {
            return NativeMethods.GetModelRootHandle(((NativeRecord2112*)(domain)));
        }
        public static unsafe void* GetNodeParentHandle(void* node) {
            return NativeMethods.GetNodeParentHandle(((NativeRecord576*)(node)));
        }
        public static unsafe NodeCategory GetNodeCategory(void* node) {
            return ((NodeCategory)(NativeMethods.GetNodeCategory(((NativeRecord576*)(node)))));
        }
        public static unsafe NodeKind GetNodeKind(void* node) {
            return ((NodeKind)(NativeMethods.GetNodeKind(((NativeRecord576*)(node)))));
        }
        public static unsafe NodeSubtype GetNodeSubtype(void* node) {
            return ((NodeSubtype)(NativeMethods.GetNodeSubtype(((NativeRecord576*)(node)))));
        }
        /// <summary>
        /// The second pointer is passed on without a cast or any pinning. Whatever it addresses is
        /// not copied here, so keeping that memory alive is up to the caller for as long as the
        /// engine may hand it back.
        /// </summary>
        public static unsafe ReturnCode SetDomainUserData(void* domain, void* other) {
            return ((ReturnCode)(NativeMethods.SetDomainUserData(((NativeRecord2112*)(domain)), other)));
        }
        public static unsafe ReturnCode SetClassCollectionUserData(void* group, void* other) {
            return ((ReturnCode)(NativeMethods.SetClassCollectionUserData(((NativeRecord48A*)(group)), other)));
        }
        /// <summary>
        /// Counterpart to SetDomainUserData. The pointer comes back exactly as the engine returns
        /// it, with no cast or check.
        /// </summary>
        public static unsafe void* GetDomainUserData(void* domain) {
            return NativeMethods.GetDomainUserData(((NativeRecord2112*)(domain)));
        }
        public static unsafe void* GetClassCollectionUserData(void* group) {
            return NativeMethods.GetClassCollectionUserData(((NativeRecord48A*)(group)));
        }
        /// <summary>
        /// The class handle is cast to NativeBlock2112; the child pointer is returned untyped.
        /// </summary>
        public static unsafe void* GetTableFirstChild(void* table) {
            return NativeMethods.GetTableFirstChild(((NativeBlock2112*)(table)));
        }
        /// <summary>
        /// The second argument is passed to the engine as a raw void*, with no cast to any native
        /// record type.
        /// </summary>
        public static unsafe ReturnCode FindTableChild(void* table, void* other) {
            return ((ReturnCode)(NativeMethods.FindTableChild(((NativeBlock2112*)(table)), other)));
        }
        /// <summary>
        /// The Set*Key methods store the managed wrapper's registry key (index) on a native object,
        /// and the Get*Key methods read it back (-1 when none is stored).
        /// </summary>
        public static unsafe void SetDomainKey(void* dom, int index) {
            // The index is passed to the engine unchanged, with no range check here. The managed
            // registry alone decides which values are valid keys.
            NativeMethods.SetDomainKey(((NativeRecord2112*)(dom)), index);
        }
        public static unsafe int GetDomainKey(void* dom) {
            return NativeMethods.GetDomainKey(((NativeRecord2112*)(dom)));
        }
        public static unsafe void SetClassCollectionKey(void* group, int index) {
            NativeMethods.SetClassCollectionKey(((NativeRecord48A*)(group)), index);
        }
        public static unsafe int GetClassCollectionKey(void* group) {
            return NativeMethods.GetClassCollectionKey(((NativeRecord48A*)(group)));
        }
        /// <summary>
        /// Node keys use the same store-and-read scheme as domain keys, cast through the node
        /// record instead.
        /// </summary>
        public static unsafe void SetNodeKey(void* node, int index) {
            NativeMethods.SetNodeKey(((NativeRecord576*)(node)), index);
        }
        public static unsafe int GetNodeKey(void* node) {
            return NativeMethods.GetNodeKey(((NativeRecord576*)(node)));
        }
        /// <summary>
        /// Both arguments are class handles cast to NativeBlock2112, in the order given. The result
        /// is a node pointer.
        /// </summary>
        public static unsafe void* CreateInstanceNode(void* table, void* other) {
            return NativeMethods.CreateInstanceNode(((NativeBlock2112*)(table)), ((NativeBlock2112*)(other)));
        }
        /// <summary>
        /// The first handle reaches the engine as the child and the second as the parent. Swapping
        /// them reverses the edge that is requested.
        /// </summary>
        public static unsafe ReturnCode AddNodeParent(void* child, void* parent) {
            return ((ReturnCode)(NativeMethods.AddNodeParent(((NativeRecord576*)(child)), ((NativeRecord576*)(parent)))));
        }
        /// <summary>
        /// Pairs with RemoveNodeFromInputs; AddNodeToOutputs and RemoveNodeFromOutputs form the
        /// matching pair for outputs.
        /// </summary>
        public static unsafe ReturnCode AddNodeToInputs(void* node) {
            return ((ReturnCode)(NativeMethods.AddNodeToInputs(((NativeRecord576*)(node)))));
        }
        public static unsafe ReturnCode AddNodeToOutputs(void* node) {
            return ((ReturnCode)(NativeMethods.AddNodeToOutputs(((NativeRecord576*)(node)))));
        }
        /// <summary>
        /// The clone comes back as an untyped node pointer. It is a separate native object from its
        /// source.
        /// </summary>
        public static unsafe void* CloneNode(void* node) {
            return NativeMethods.CloneNode(((NativeRecord576*)(node)));
        }
        /// <summary>
        /// The engine's int flag is returned raw, not converted to bool, so callers do the
        /// comparison. The other int-returning predicates in this class follow the same rule.
        /// </summary>
        public static unsafe int NodeEvidenceIsEntered(void* node) {
            return NativeMethods.NodeEvidenceIsEntered(((NativeRecord576*)(node)));
        }
        public static unsafe int NodeEvidenceIsPropagated(void* node) {
            return NativeMethods.NodeEvidenceIsPropagated(((NativeRecord576*)(node)));
        }
        public static unsafe int NodeEvidenceToPropagate(void* node) {
            return NativeMethods.NodeEvidenceToPropagate(((NativeRecord576*)(node)));
        }
        /// <summary>
        /// Attribute handles are cast to NativeRecord24D. The name and value wrappers copy the
        /// engine's text and never free it.
        /// </summary>
        public static unsafe string GetAnnotationName(void* attribute) {
            return NativeMethods.FromNativeString(NativeMethods.GetAnnotationName(((NativeRecord24D*)(attribute))));
        }
        public static unsafe string GetAnnotationValue(void* attribute) {
            return NativeMethods.FromNativeString(NativeMethods.GetAnnotationValue(((NativeRecord24D*)(attribute))));
        }
        /// <summary>
        /// Returns another attribute handle of the same kind, so a loop can start from
        /// GetNodeFirstAttribute and keep calling this until it receives a null pointer.
        /// </summary>
        public static unsafe void* GetAnnotationNext(void* attribute) {
            return NativeMethods.GetAnnotationNext(((NativeRecord24D*)(attribute)));
        }
        public static unsafe void* GetNodeFirstAttribute(void* node) {
            return NativeMethods.GetNodeFirstAttribute(((NativeRecord576*)(node)));
        }
        /// <summary>
        /// The key buffer is released as soon as the lookup returns. The value pointer, a separate
        /// result of the call, is then copied into a managed string and left unfreed.
        /// </summary>
        public static unsafe string GetNodePropertyValue(void* node, string key) {
            sbyte* nativeKey = NativeMethods.ToNativeString(key);
            sbyte* value = NativeMethods.GetNodePropertyValue(((NativeRecord576*)(node)), nativeKey);
            NativeMethods.FreeNativeString(nativeKey);
            return NativeMethods.FromNativeString(value);
        }
        /// <summary>
        /// Although the parameter is named node, it is cast to the domain record, so a domain
        /// handle must be passed here.
        /// </summary>
        public static unsafe string GetModelPropertyValue(void* node, string key) {
            sbyte* nativeKey = NativeMethods.ToNativeString(key);
            sbyte* value = NativeMethods.GetModelPropertyValue(((NativeRecord2112*)(node)), nativeKey);
            NativeMethods.FreeNativeString(nativeKey);
            return NativeMethods.FromNativeString(value);
        }
        public static unsafe void* GetNodeChildList(void* node) {
            return NativeMethods.GetNodeChildList(((NativeRecord576*)(node)));
        }
        /// <summary>
        /// The native constraint is cast back to EdgeConstraint by value, which matches the cast
        /// SetNodeEdgeConstraint makes in the other direction.
        /// </summary>
        public static unsafe EdgeConstraint GetNodeEdgeConstraint(void* node_a, void* node_b) {
            return ((EdgeConstraint)(NativeMethods.GetNodeEdgeConstraint(((NativeRecord576*)(node_a)), ((NativeRecord576*)(node_b)))));
        }
        public static unsafe void* GetNodeLinkHandle(void* node) {
            return NativeMethods.GetNodeLinkHandle(((NativeRecord576*)(node)));
        }
        public static unsafe void* GetNodeTablePointer(void* node) {
            return NativeMethods.GetNodeTablePointer(((NativeRecord576*)(node)));
        }
        public static unsafe void* GetNodeInstance(void* node) {
            return NativeMethods.GetNodeInstance(((NativeRecord576*)(node)));
        }
        /// <summary>
        /// Junction-tree keys are cast through NativeRecord232, the same type used by
        /// GetSampleHandle and the JunctionTree predicates, although the parameter is named dom.
        /// </summary>
        public static unsafe void SetJunctionTreeKey(void* dom, int index) {
            NativeMethods.SetJunctionTreeKey(((NativeRecord232*)(dom)), index);
        }
        public static unsafe int GetJunctionTreeKey(void* dom) {
            return NativeMethods.GetJunctionTreeKey(((NativeRecord232*)(dom)));
        }
        public static unsafe void* GetNodeJunctionTree(void* node) {
            return NativeMethods.GetNodeJunctionTree(((NativeRecord576*)(node)));
        }
        public static unsafe string GetNodeDescription(void* node) {
            return NativeMethods.FromNativeString(NativeMethods.GetNodeDescription(((NativeRecord576*)(node))));
        }
        public static unsafe void* GetNodeMetadataHandle(void* node) {
            return NativeMethods.GetNodeMetadataHandle(((NativeRecord576*)(node)));
        }
        public static unsafe void* GetNodeParentList(void* node) {
            return NativeMethods.GetNodeParentList(((NativeRecord576*)(node)));
        }
        /// <summary>
        /// Both outputs are written through caller-owned int pointers. The caller must supply
        /// writable storage, such as the addresses of two locals taken in an unsafe context.
        /// </summary>
        public static unsafe ReturnCode GetNodePosition(void* node, int* first, int* second) {
            return ((ReturnCode)(NativeMethods.GetNodePosition(((NativeRecord576*)(node)), first, second)));
        }
        /// <summary>
        /// The two ints go to the engine by value, in the same order that GetNodePosition returns
        /// them.
        /// </summary>
        public static unsafe ReturnCode SetNodePosition(void* node, int first, int second) {
            return ((ReturnCode)(NativeMethods.SetNodePosition(((NativeRecord576*)(node)), first, second)));
        }
        public static unsafe void* GetNodeSource(void* node) {
            return NativeMethods.GetNodeSource(((NativeRecord576*)(node)));
        }
        public static unsafe int NodeLikelihoodIsEntered(void* node) {
            return NativeMethods.NodeLikelihoodIsEntered(((NativeRecord576*)(node)));
        }
        public static unsafe int NodeLikelihoodIsPropagated(void* node) {
            return NativeMethods.NodeLikelihoodIsPropagated(((NativeRecord576*)(node)));
        }
        /// <summary>
        /// Reverses AddNodeToInputs; RemoveNodeFromOutputs reverses AddNodeToOutputs.
        /// </summary>
        public static unsafe ReturnCode RemoveNodeFromInputs(void* node) {
            return ((ReturnCode)(NativeMethods.RemoveNodeFromInputs(((NativeRecord576*)(node)))));
        }
        public static unsafe ReturnCode RemoveNodeFromOutputs(void* node) {
            return ((ReturnCode)(NativeMethods.RemoveNodeFromOutputs(((NativeRecord576*)(node)))));
        }
        public static unsafe ReturnCode RemoveNodeParent(void* node, void* other) {
            return ((ReturnCode)(NativeMethods.RemoveNodeParent(((NativeRecord576*)(node)), ((NativeRecord576*)(other)))));
        }
        public static unsafe ReturnCode ReverseNodeEdge(void* node, void* other) {
            return ((ReturnCode)(NativeMethods.ReverseNodeEdge(((NativeRecord576*)(node)), ((NativeRecord576*)(other)))));
        }
        /// <summary>
        /// Only the name is always converted. A null value reaches the engine as a null pointer and
        /// makes no buffer. For example, calling this with value null converts only the name,
        /// passes null, and frees only the name buffer.
        /// </summary>
        public static unsafe ReturnCode SetNodeAttribute(void* node, string name, string value) {
            sbyte* nativeValue;
            sbyte* nativeName = NativeMethods.ToNativeString(name);
            if ((value == null)) {
                nativeValue = null;
            }
            else {
                nativeValue = NativeMethods.ToNativeString(value);
            }
            NativeErrorCode result = NativeMethods.SetNodeAttribute(((NativeRecord576*)(node)), nativeName, nativeValue);
            // This repeats the null test from the conversion so that only a buffer that was
            // actually made is freed.
            if ((value != null)) {
                NativeMethods.FreeNativeString(nativeValue);
            }
            // The name is freed last, after the value, so both buffers outlive the native call.
            NativeMethods.FreeNativeString(nativeName);
            return ((ReturnCode)(result));
        }
        /// <summary>
        /// The managed level is cast to NativeEdgeConstraint by value before the call.
        /// </summary>
        public static unsafe ReturnCode SetNodeEdgeConstraint(void* node, void* other, EdgeConstraint level) {
            return ((ReturnCode)(NativeMethods.SetNodeEdgeConstraint(((NativeRecord576*)(node)), ((NativeRecord576*)(other)), ((NativeEdgeConstraint)(level)))));
        }
        /// <summary>
        /// Follows the same conversion, call and free sequence as SetNodeName.
        /// </summary>
        public static unsafe ReturnCode SetNodeLabel(void* node, string name) {
            sbyte* nativeName = NativeMethods.ToNativeString(name);
            NativeErrorCode result = NativeMethods.SetNodeLabel(((NativeRecord576*)(node)), nativeName);
            NativeMethods.FreeNativeString(nativeName);
            return ((ReturnCode)(result));
        }
        /// <summary>
        /// All three handles are nodes. They are passed in the order given, so the meaning of first
        /// and second depends on the engine's parameter order.
        /// </summary>
        public static unsafe ReturnCode SwitchNodeParent(void* node, void* first, void* second) {
            return ((ReturnCode)(NativeMethods.SwitchNodeParent(((NativeRecord576*)(node)), ((NativeRecord576*)(first)), ((NativeRecord576*)(second)))));
        }
        /// <summary>
        /// The case number is a ulong and goes straight to the engine. The int result is the
        /// engine's raw flag.
        /// </summary>
        public static unsafe int NodeCaseIsSet(void* node, ulong index) {
            return NativeMethods.NodeCaseIsSet(((NativeRecord576*)(node)), index);
        }
        /// <summary>
        /// The state index and the value are both forwarded unchanged, and the status comes back as
        /// ReturnCode.
        /// </summary>
        public static unsafe ReturnCode EnterNodeFinding(void* node, ulong index, double value) {
            return ((ReturnCode)(NativeMethods.EnterNodeFinding(((NativeRecord576*)(node)), index, value)));
        }
        public static unsafe ReturnCode GenerateNodeTable(void* node) {
            return ((ReturnCode)(NativeMethods.GenerateNodeTable(((NativeRecord576*)(node)))));
        }
        /// <summary>
        /// The numeric getters from here down return the engine's double or long unchanged. They
        /// report no status code through this wrapper.
        /// </summary>
        public static unsafe double GetNodeBelief(void* node, ulong index) {
            return NativeMethods.GetNodeBelief(((NativeRecord576*)(node)), index);
        }
        public static unsafe long GetNodeStateOrdinal(void* node, ulong index) {
            return NativeMethods.GetNodeStateOrdinal(((NativeRecord576*)(node)), index);
        }
        public static unsafe double GetNodeStateScore(void* node, ulong index) {
            return NativeMethods.GetNodeStateScore(((NativeRecord576*)(node)), index);
        }
        public static unsafe double GetNodeEntropy(void* node) {
            return NativeMethods.GetNodeEntropy(((NativeRecord576*)(node)));
        }
        /// <summary>
        /// Table keys are cast to NativeBlock128, the same record as the matrix wrappers.
        /// GetTableName and GetTableBaseHandle cast their table argument to NativeBlock2112
        /// instead, so the two kinds of table handle are not interchangeable.
        /// </summary>
        public static unsafe void SetTableKey(void* table, int index) {
            NativeMethods.SetTableKey(((NativeBlock128*)(table)), index);
        }
        public static unsafe int GetTableKey(void* table) {
            return NativeMethods.GetTableKey(((NativeBlock128*)(table)));
        }
        /// <summary>
        /// Despite the name, this takes a node handle and returns an untyped pointer.
        /// GetTableFooterHandle does the same.
        /// </summary>
        public static unsafe void* GetTableHeaderHandle(void* node) {
            return NativeMethods.GetTableHeaderHandle(((NativeRecord576*)(node)));
        }
        public static unsafe void* GetTableFooterHandle(void* node) {
            return NativeMethods.GetTableFooterHandle(((NativeRecord576*)(node)));
        }
        /// <summary>
        /// Both handles are nodes cast to NativeRecord576. The result is a plain double.
        /// </summary>
        public static unsafe double GetNodesMutualInformation(void* node, void* other) {
            return NativeMethods.GetNodesMutualInformation(((NativeRecord576*)(node)), ((NativeRecord576*)(other)));
        }
        public static unsafe long GetNodeNumberOfStates(void* node) {
            return NativeMethods.GetNodeNumberOfStates(((NativeRecord576*)(node)));
        }
        public static unsafe double GetNodeValueScore(void* node, ulong index) {
            return NativeMethods.GetNodeValueScore(((NativeRecord576*)(node)), index);
        }
        public static unsafe long GetNodeSampledState(void* node) {
            return NativeMethods.GetNodeSampledState(((NativeRecord576*)(node)));
        }
        /// <summary>
        /// The state name is converted, looked up, and freed before the engine's long result is
        /// returned unchanged, including any negative value.
        /// </summary>
        public static unsafe long GetNodeStateIndex(void* node, string name) {
            sbyte* nativeName = NativeMethods.ToNativeString(name);
            long result = NativeMethods.GetNodeStateIndex(((NativeRecord576*)(node)), nativeName);
            NativeMethods.FreeNativeString(nativeName);
            return result;
        }
        /// <summary>
        /// The label comes back as engine text, is copied, and is not freed.
        /// </summary>
        public static unsafe string GetNodeStateLabel(void* node, ulong index) {
            return NativeMethods.FromNativeString(NativeMethods.GetNodeStateLabel(((NativeRecord576*)(node)), index));
        }
        public static unsafe void* GetNodeOwnerHandle(void* node) {
            return NativeMethods.GetNodeOwnerHandle(((NativeRecord576*)(node)));
        }
        public static unsafe int NodeHasExperienceTable(void* node) {
            return NativeMethods.NodeHasExperienceTable(((NativeRecord576*)(node)));
        }
        public static unsafe int NodeHasFadingTable(void* node) {
            return NativeMethods.NodeHasFadingTable(((NativeRecord576*)(node)));
        }
        public static unsafe ReturnCode RetractNodeFindings(void* node) {
            return ((ReturnCode)(NativeMethods.RetractNodeFindings(((NativeRecord576*)(node)))));
        }
        public static unsafe ReturnCode SelectNodeState(void* node, ulong index) {
            return ((ReturnCode)(NativeMethods.SelectNodeState(((NativeRecord576*)(node)), index)));
        }
        public static unsafe ReturnCode SetNodeCaseState(void* node, ulong first, ulong second) {
            return ((ReturnCode)(NativeMethods.SetNodeCaseState(((NativeRecord576*)(node)), first, second)));
        }
        /// <summary>
        /// The count is passed as a ulong with no check, so a value computed from a negative int
        /// would arrive wrapped to a very large number.
        /// </summary>
        public static unsafe ReturnCode SetNodeNumberOfStates(void* node, ulong index) {
            return ((ReturnCode)(NativeMethods.SetNodeNumberOfStates(((NativeRecord576*)(node)), index)));
        }
        /// <summary>
        /// The index and the converted label go to the engine together. The label buffer is freed
        /// after the call.
        /// </summary>
        public static unsafe ReturnCode SetNodeStateLabel(void* node, ulong index, string name) {
            sbyte* nativeName = NativeMethods.ToNativeString(name);
            NativeErrorCode result = NativeMethods.SetNodeStateLabel(((NativeRecord576*)(node)), index, nativeName);
            NativeMethods.FreeNativeString(nativeName);
            return ((ReturnCode)(result));
        }
        public static unsafe ReturnCode UnsetNodeCase(void* node, ulong index) {
            return ((ReturnCode)(NativeMethods.UnsetNodeCase(((NativeRecord576*)(node)), index)));
        }
        public static unsafe double GetNodeExpectedUtility(void* node, ulong index) {
            return NativeMethods.GetNodeExpectedUtility(((NativeRecord576*)(node)), index);
        }
        public static unsafe double GetNodeVarianceOfUtility(void* node) {
            return NativeMethods.GetNodeVarianceOfUtility(((NativeRecord576*)(node)));
        }
        public static unsafe double GetNodeMinUtility(void* node) {
            return NativeMethods.GetNodeMinUtility(((NativeRecord576*)(node)));
        }
        public static unsafe double GetNodeMaxUtility(void* node) {
            return NativeMethods.GetNodeMaxUtility(((NativeRecord576*)(node)));
        }
        public static unsafe double GetNodeStateSpread(void* node, ulong index) {
            return NativeMethods.GetNodeStateSpread(((NativeRecord576*)(node)), index);
        }
        public static unsafe long GetNodeStateForScore(void* node, double value) {
            return NativeMethods.GetNodeStateForScore(((NativeRecord576*)(node)), value);
        }
        /// <summary>
        /// The state index and the value are forwarded in that order.
        /// </summary>
        public static unsafe ReturnCode SetNodeStateNumericValue(void* node, ulong index, double value) {
            return ((ReturnCode)(NativeMethods.SetNodeStateNumericValue(((NativeRecord576*)(node)), index, value)));
        }
        public static unsafe ReturnCode EnterNodeValue(void* node, double value) {
            return ((ReturnCode)(NativeMethods.EnterNodeValue(((NativeRecord576*)(node)), value)));
        }
        public static unsafe double GetNodeAlpha(void* node, ulong index) {
            return NativeMethods.GetNodeAlpha(((NativeRecord576*)(node)), index);
        }
        public static unsafe double GetNodeBeta(void* node, void* other, ulong index) {
            return NativeMethods.GetNodeBeta(((NativeRecord576*)(node)), ((NativeRecord576*)(other)), index);
        }
        public static unsafe double GetNodeGamma(void* node, ulong index) {
            return NativeMethods.GetNodeGamma(((NativeRecord576*)(node)), index);
        }
        public static unsafe double GetNodeMean(void* node) {
            return NativeMethods.GetNodeMean(((NativeRecord576*)(node)));
        }
        public static unsafe double GetNodeCaseValue(void* node, ulong index) {
            return NativeMethods.GetNodeCaseValue(((NativeRecord576*)(node)), index);
        }
        public static unsafe ReturnCode SetNodeCaseValue(void* node, ulong index, double value) {
            return ((ReturnCode)(NativeMethods.SetNodeCaseValue(((NativeRecord576*)(node)), index, value)));
        }
        /// <summary>
        /// The value comes before the index here, while GetNodeAlpha takes only the index. Check
        /// the argument order when moving between getter and setter.
        /// </summary>
        public static unsafe ReturnCode SetNodeAlpha(void* node, double value, ulong index) {
            return ((ReturnCode)(NativeMethods.SetNodeAlpha(((NativeRecord576*)(node)), value, index)));
        }
        /// <summary>
        /// The order is value, then parent node, then index, while GetNodeBeta takes the parent
        /// node and index without a value.
        /// </summary>
        public static unsafe ReturnCode SetNodeBeta(void* node, double value, void* other, ulong index) {
            return ((ReturnCode)(NativeMethods.SetNodeBeta(((NativeRecord576*)(node)), value, ((NativeRecord576*)(other)), index)));
        }
        /// <summary>
        /// Same value-then-index order as SetNodeAlpha.
        /// </summary>
        public static unsafe ReturnCode SetNodeGamma(void* node, double value, ulong index) {
            return ((ReturnCode)(NativeMethods.SetNodeGamma(((NativeRecord576*)(node)), value, index)));
        }
        public static unsafe void* GetNodeDistributionHandle(void* node) {
            return NativeMethods.GetNodeDistributionHandle(((NativeRecord576*)(node)));
        }
        public static unsafe double GetNodeEnteredValue(void* node) {
            return NativeMethods.GetNodeEnteredValue(((NativeRecord576*)(node)));
        }
        public static unsafe double GetNodePropagatedValue(void* node) {
            return NativeMethods.GetNodePropagatedValue(((NativeRecord576*)(node)));
        }
        public static unsafe double GetNodeSampledValue(void* node) {
            return NativeMethods.GetNodeSampledValue(((NativeRecord576*)(node)));
        }
        public static unsafe double GetNodeVariance(void* node) {
            return NativeMethods.GetNodeVariance(((NativeRecord576*)(node)));
        }
        /// <summary>
        /// Both arguments are node handles. The result is an untyped pointer from the engine.
        /// </summary>
        public static unsafe void* GetInstanceNodeInput(void* instance, void* input) {
            return NativeMethods.GetInstanceNodeInput(((NativeRecord576*)(instance)), ((NativeRecord576*)(input)));
        }
        public static unsafe void* GetNodeInstanceHandle(void* instance) {
            return NativeMethods.GetNodeInstanceHandle(((NativeRecord576*)(instance)));
        }
        public static unsafe void* GetNodeSharedHandle(void* node, void* other) {
            return NativeMethods.GetNodeSharedHandle(((NativeRecord576*)(node)), ((NativeRecord576*)(other)));
        }
        public static unsafe void* GetTableBaseHandle(void* table) {
            return NativeMethods.GetTableBaseHandle(((NativeBlock2112*)(table)));
        }
        /// <summary>
        /// All three arguments are node handles, cast and passed in the order given.
        /// </summary>
        public static unsafe ReturnCode SetInstanceNodeInput(void* node, void* first, void* second) {
            return ((ReturnCode)(NativeMethods.SetInstanceNodeInput(((NativeRecord576*)(node)), ((NativeRecord576*)(first)), ((NativeRecord576*)(second)))));
        }
        /// <summary>
        /// Mixes kinds: the first argument is a node record and the second is a class record
        /// (NativeBlock2112).
        /// </summary>
        public static unsafe ReturnCode SubstituteInstanceNodeClass(void* node, void* table) {
            return ((ReturnCode)(NativeMethods.SubstituteInstanceNodeClass(((NativeRecord576*)(node)), ((NativeBlock2112*)(table)))));
        }
        public static unsafe ReturnCode UnsetInstanceNodeInput(void* node, void* other) {
            return ((ReturnCode)(NativeMethods.UnsetInstanceNodeInput(((NativeRecord576*)(node)), ((NativeRecord576*)(other)))));
        }
        public static unsafe void* GetClassInputs(void* table) {
            return NativeMethods.GetClassInputs(((NativeBlock2112*)(table)));
        }
        public static unsafe void* GetClassInstances(void* table) {
            return NativeMethods.GetClassInstances(((NativeBlock2112*)(table)));
        }
        public static unsafe void* GetTableParentHandle(void* table) {
            return NativeMethods.GetTableParentHandle(((NativeBlock2112*)(table)));
        }
        /// <summary>
        /// The class name is copied from engine memory without freeing it.
        /// </summary>
        public static unsafe string GetTableName(void* table) {
            return NativeMethods.FromNativeString(NativeMethods.GetTableName(((NativeBlock2112*)(table))));
        }
        /// <summary>
        /// Same string lifetime as SetNodeName, applied to a class handle.
        /// </summary>
        public static unsafe ReturnCode SetClassName(void* table, string name) {
            sbyte* nativeName = NativeMethods.ToNativeString(name);
            NativeErrorCode result = NativeMethods.SetClassName(((NativeBlock2112*)(table)), nativeName);
            NativeMethods.FreeNativeString(nativeName);
            return ((ReturnCode)(result));
        }
        /// <summary>
        /// The engine call returns nothing, so this wrapper has no status to pass on.
        /// </summary>
        public static unsafe void ResetModel(void* domain) {
            NativeMethods.ResetModel(((NativeRecord2112*)(domain)));
        }
        public static unsafe ReturnCode GenerateDomainTables(void* domain) {
            return ((ReturnCode)(NativeMethods.GenerateDomainTables(((NativeRecord2112*)(domain)))));
        }
        public static unsafe void* GetModelHandle(void* domain) {
            return NativeMethods.GetModelHandle(((NativeRecord2112*)(domain)));
        }
        public static unsafe string GetModelName(void* domain) {
            return NativeMethods.FromNativeString(NativeMethods.GetModelName(((NativeRecord2112*)(domain))));
        }
        /// <summary>
        /// The name buffer is freed after the lookup. The node pointer is returned untyped and may
        /// be null if the engine finds no match.
        /// </summary>
        public static unsafe void* GetModelChildByName(void* domain, string name) {
            sbyte* nativeName = NativeMethods.ToNativeString(name);
            NativeRecord576* child = NativeMethods.GetModelChildByName(((NativeRecord2112*)(domain)), nativeName);
            NativeMethods.FreeNativeString(nativeName);
            return ((void*)(child));
        }
        /// <summary>
        /// Width and height are written through caller-owned ulong pointers, in the same order that
        /// SetDomainNodeSize takes them.
        /// </summary>
        public static unsafe ReturnCode GetDomainNodeSize(void* domain, ulong* first, ulong* second) {
            return ((ReturnCode)(NativeMethods.GetDomainNodeSize(((NativeRecord2112*)(domain)), first, second)));
        }
        public static unsafe ReturnCode SetDomainNodeSize(void* domain, ulong width, ulong height) {
            return ((ReturnCode)(NativeMethods.SetDomainNodeSize(((NativeRecord2112*)(domain)), width, height)));
        }
        /// <summary>
        /// Makes no native call and simply returns double.MaxValue (about 1.7976931348623157E+308).
        /// </summary>
        public static double GetMaxDoubleValue() {
            return double.MaxValue;
        }
        /// <summary>
        /// Treats a null value the same way SetNodeAttribute does. A null string becomes a
        /// null native pointer and is skipped when freeing.
        /// </summary>
        public static unsafe ReturnCode SetDomainAttribute(void* domain, string name, string value) {
            sbyte* nativeValue;
            sbyte* nativeName = NativeMethods.ToNativeString(name);
            if ((value == null)) {
                nativeValue = null;
            }
            else {
                nativeValue = NativeMethods.ToNativeString(value);
            }
            // The value pointer may be null here, as the summary above describes. The name buffer
            // exists in either case.
            NativeErrorCode result = NativeMethods.SetDomainAttribute(((NativeRecord2112*)(domain)), nativeName, nativeValue);
            if ((value != null)) {
                NativeMethods.FreeNativeString(nativeValue);
            }
            NativeMethods.FreeNativeString(nativeName);
            return ((ReturnCode)(result));
        }
        /// <summary>
        /// The target name is converted, used by the engine for the save, and freed after the call.
        /// </summary>
        public static unsafe ReturnCode SaveDomainAsNet(void* domain, string name) {
            sbyte* nativeName = NativeMethods.ToNativeString(name);
            NativeErrorCode result = NativeMethods.SaveDomainAsNet(((NativeRecord2112*)(domain)), nativeName);
            NativeMethods.FreeNativeString(nativeName);
            return ((ReturnCode)(result));
        }
        /// <summary>
        /// The collection is searched by name. The class handle comes back as NativeBlock2112,
        /// ready for the class wrappers.
        /// </summary>
        public static unsafe void* FindGroupByName(void* group, string name) {
            sbyte* nativeName = NativeMethods.ToNativeString(name);
            NativeBlock2112* table = NativeMethods.FindGroupByName(((NativeRecord48A*)(group)), nativeName);
            NativeMethods.FreeNativeString(nativeName);
            return ((void*)(table));
        }
        /// <summary>
        /// Returns the next untyped pointer from the group record.
        /// </summary>
        public static unsafe void* GetGroupNextHandle(void* group) {
            return NativeMethods.GetGroupNextHandle(((NativeRecord48A*)(group)));
        }
        public static unsafe ReturnCode SaveClassCollectionAsNet(void* group, string name) {
            sbyte* nativeName = NativeMethods.ToNativeString(name);
            NativeErrorCode result = NativeMethods.SaveClassCollectionAsNet(((NativeRecord48A*)(group)), nativeName);
            NativeMethods.FreeNativeString(nativeName);
            return ((ReturnCode)(result));
        }
        public static unsafe ReturnCode AdaptDomain(void* domain) {
            return ((ReturnCode)(NativeMethods.AdaptDomain(((NativeRecord2112*)(domain)))));
        }
        /// <summary>
        /// The double argument is forwarded and the engine's double is returned unchanged; no
        /// status code comes back.
        /// </summary>
        public static unsafe double ApproximateDomain(void* domain, double value) {
            return NativeMethods.ApproximateDomain(((NativeRecord2112*)(domain)), value);
        }
        public static unsafe int DomainCgEvidenceIsPropagated(void* domain) {
            return NativeMethods.DomainCgEvidenceIsPropagated(((NativeRecord2112*)(domain)));
        }
        public static unsafe void* CloneDomain(void* domain) {
            return NativeMethods.CloneDomain(((NativeRecord2112*)(domain)));
        }
        public static unsafe ReturnCode CompileDomain(void* domain) {
            return ((ReturnCode)(NativeMethods.CompileDomain(((NativeRecord2112*)(domain)))));
        }
        /// <summary>
        /// The managed triangulation kind is cast to the native enum by value.
        /// </summary>
        public static unsafe ReturnCode TriangulateDomain(void* domain, TriangulationKind flag) {
            return ((ReturnCode)(NativeMethods.TriangulateDomain(((NativeRecord2112*)(domain)), ((NativeTriangulationKind)(flag)))));
        }
        /// <summary>
        /// The managed list is flattened into a temporary native node array that is freed right
        /// after the call. The engine therefore must not keep the array past this call.
        /// </summary>
        public static unsafe ReturnCode TriangulateDomainWithOrder(void* domain, List<ObjectHandle> nodes) {
            NativeRecord576** nativeNodes = NativeMethods.ToNativeNodeArray(nodes);
            NativeErrorCode result = NativeMethods.TriangulateDomainWithOrder(((NativeRecord2112*)(domain)), nativeNodes);
            NativeMethods.free(nativeNodes);
            return ((ReturnCode)(result));
        }
        public static unsafe double CompressDomain(void* domain) {
            return NativeMethods.CompressDomain(((NativeRecord2112*)(domain)));
        }
        public static unsafe ReturnCode EnterDomainCase(void* domain, ulong case_index) {
            return ((ReturnCode)(NativeMethods.EnterDomainCase(((NativeRecord2112*)(domain)), case_index)));
        }
        public static unsafe int DomainEquilibriumIs(void* domain, EquilibriumKind equilibrium) {
            return NativeMethods.DomainEquilibriumIs(((NativeRecord2112*)(domain)), ((NativeEquilibriumKind)(equilibrium)));
        }
        public static unsafe int DomainEvidenceIsPropagated(void* domain) {
            return NativeMethods.DomainEvidenceIsPropagated(((NativeRecord2112*)(domain)));
        }
        public static unsafe int DomainEvidenceModeIs(void* domain, EvidenceModeKind option) {
            return NativeMethods.DomainEvidenceModeIs(((NativeRecord2112*)(domain)), ((NativeEvidenceModeKind)(option)));
        }
        public static unsafe int DomainEvidenceToPropagate(void* domain) {
            return NativeMethods.DomainEvidenceToPropagate(((NativeRecord2112*)(domain)));
        }
        public static unsafe double GetDomainAIC(void* domain) {
            return NativeMethods.GetDomainAIC(((NativeRecord2112*)(domain)));
        }
        public static unsafe double GetDomainBIC(void* domain) {
            return NativeMethods.GetDomainBIC(((NativeRecord2112*)(domain)));
        }
        public static unsafe double GetModelAverageValue(void* domain) {
            return NativeMethods.GetModelAverageValue(((NativeRecord2112*)(domain)));
        }
        public static unsafe double GetModelWeightAt(void* domain, ulong index) {
            return NativeMethods.GetModelWeightAt(((NativeRecord2112*)(domain)), index);
        }
        public static unsafe long GetModelCountLong(void* domain) {
            return NativeMethods.GetModelCountLong(((NativeRecord2112*)(domain)));
        }
        public static unsafe long GetModelSize(void* domain) {
            return NativeMethods.GetModelSize(((NativeRecord2112*)(domain)));
        }
        public static unsafe double GetDomainConflict(void* domain) {
            return NativeMethods.GetDomainConflict(((NativeRecord2112*)(domain)));
        }
        /// <summary>
        /// The three lists each become a temporary native array, and all three are freed after the
        /// call. The result array is returned without being freed here, so releasing it is left to
        /// the caller. Its entries can be read with GetListItem.
        /// </summary>
        public static unsafe void* ComputeModelIntersection(void* domain, List<ObjectHandle> first, List<ObjectHandle> second, List<ObjectHandle> third) {
            NativeRecord576** thirdNodes;
            NativeRecord576** secondNodes;
            // Conversion runs first, second, third, and the frees run in the reverse order. All
            // arrays stay valid through the single native call.
            NativeRecord576** firstNodes = NativeMethods.ToNativeNodeArray(first);
            secondNodes = NativeMethods.ToNativeNodeArray(second);
            thirdNodes = NativeMethods.ToNativeNodeArray(third);
            NativeRecord576** result = NativeMethods.ComputeModelIntersection(((NativeRecord2112*)(domain)), firstNodes, secondNodes, thirdNodes);
            NativeMethods.free(thirdNodes);
            NativeMethods.free(secondNodes);
            NativeMethods.free(firstNodes);
            return ((void*)(result));
        }
        /// <summary>
        /// Same conversion, call and free sequence as ComputeModelIntersection, calling the union
        /// entry point. The returned array is likewise left for the caller.
        /// </summary>
        public static unsafe void* ComputeModelUnion(void* domain, List<ObjectHandle> first, List<ObjectHandle> second, List<ObjectHandle> third) {
            NativeRecord576** thirdNodes;
            NativeRecord576** secondNodes;
            NativeRecord576** firstNodes = NativeMethods.ToNativeNodeArray(first);
            secondNodes = NativeMethods.ToNativeNodeArray(second);
            thirdNodes = NativeMethods.ToNativeNodeArray(third);
            NativeRecord576** result = NativeMethods.ComputeModelUnion(((NativeRecord2112*)(domain)), firstNodes, secondNodes, thirdNodes);
            NativeMethods.free(thirdNodes);
            NativeMethods.free(secondNodes);
            NativeMethods.free(firstNodes);
            return ((void*)(result));
        }
        public static unsafe void* GetModelLastHandle(void* domain) {
            return NativeMethods.GetModelLastHandle(((NativeRecord2112*)(domain)));
        }
        public static unsafe long GetModelStamp(void* domain) {
            return NativeMethods.GetModelStamp(((NativeRecord2112*)(domain)));
        }
        public static unsafe void* GetDomainFirstJunctionTree(void* domain) {
            return NativeMethods.GetDomainFirstJunctionTree(((NativeRecord2112*)(domain)));
        }
        public static unsafe void* GetSampleHandle(void* sample) {
            return NativeMethods.GetSampleHandle(((NativeRecord232*)(sample)));
        }
        public static unsafe double GetDomainLogLikelihood(void* domain) {
            return NativeMethods.GetDomainLogLikelihood(((NativeRecord2112*)(domain)));
        }
        public static unsafe double GetDomainLogLikelihoodTolerance(void* domain) {
            return NativeMethods.GetDomainLogLikelihoodTolerance(((NativeRecord2112*)(domain)));
        }
        public static unsafe double GetDomainLogNormalizationConstant(void* domain) {
            return NativeMethods.GetDomainLogNormalizationConstant(((NativeRecord2112*)(domain)));
        }
        /// <summary>
        /// The node list is freed after the lookup. The table handle comes back as NativeBlock128,
        /// the type that the matrix wrappers and DeleteTable expect.
        /// </summary>
        public static unsafe void* FindModelMatrix(void* domain, List<ObjectHandle> nodes) {
            NativeRecord576** nativeNodes = NativeMethods.ToNativeNodeArray(nodes);
            NativeBlock128* matrix = NativeMethods.FindModelMatrix(((NativeRecord2112*)(domain)), nativeNodes);
            NativeMethods.free(nativeNodes);
            return ((void*)(matrix));
        }
        public static unsafe long GetModelOrdinal(void* domain) {
            return NativeMethods.GetModelOrdinal(((NativeRecord2112*)(domain)));
        }
        public static unsafe long GetModelRank(void* domain) {
            return NativeMethods.GetModelRank(((NativeRecord2112*)(domain)));
        }
        /// <summary>
        /// The two doubles are forwarded in the given order and the result is returned unchanged.
        /// </summary>
        public static unsafe double GetDomainNormalDeviate(void* domain, double low, double high) {
            return NativeMethods.GetDomainNormalDeviate(((NativeRecord2112*)(domain)), low, high);
        }
        public static unsafe double GetModelNormalizedValue(void* domain) {
            return NativeMethods.GetModelNormalizedValue(((NativeRecord2112*)(domain)));
        }
        public static unsafe long GetModelIdentifier(void* domain) {
            return NativeMethods.GetModelIdentifier(((NativeRecord2112*)(domain)));
        }
        public static unsafe double GetDomainSignificanceLevel(void* domain) {
            return NativeMethods.GetDomainSignificanceLevel(((NativeRecord2112*)(domain)));
        }
        public static unsafe double GetDomainUniformDeviate(void* domain) {
            return NativeMethods.GetDomainUniformDeviate(((NativeRecord2112*)(domain)));
        }
        public static unsafe ReturnCode InitializeDomain(void* domain) {
            return ((ReturnCode)(NativeMethods.InitializeDomain(((NativeRecord2112*)(domain)))));
        }
        public static unsafe int IsDomainCompiled(void* domain) {
            return NativeMethods.IsDomainCompiled(((NativeRecord2112*)(domain)));
        }
        public static unsafe int IsDomainCompressed(void* domain) {
            return NativeMethods.IsDomainCompressed(((NativeRecord2112*)(domain)));
        }
        public static unsafe ReturnCode LearnDomainClassTables(void* domain) {
            return ((ReturnCode)(NativeMethods.LearnDomainClassTables(((NativeRecord2112*)(domain)))));
        }
        public static unsafe ReturnCode LearnDomainStructure(void* domain) {
            return ((ReturnCode)(NativeMethods.LearnDomainStructure(((NativeRecord2112*)(domain)))));
        }
        public static unsafe ReturnCode LearnDomainTreeStructure(void* domain, void* first, void* second) {
            return ((ReturnCode)(NativeMethods.LearnDomainTreeStructure(((NativeRecord2112*)(domain)), ((NativeRecord576*)(first)), ((NativeRecord576*)(second)))));
        }
        public static unsafe ReturnCode LearnDomainHNBStructure(void* domain, void* node) {
            return ((ReturnCode)(NativeMethods.LearnDomainHNBStructure(((NativeRecord2112*)(domain)), ((NativeRecord576*)(node)))));
        }
        public static unsafe ReturnCode FineTuneDomainNBTables(void* domain, void* node) {
            return ((ReturnCode)(NativeMethods.FineTuneDomainNBTables(((NativeRecord2112*)(domain)), ((NativeRecord576*)(node)))));
        }
        public static unsafe ReturnCode SetDomainNBFineTuneLearningRate(void* domain, double value) {
            return ((ReturnCode)(NativeMethods.SetDomainNBFineTuneLearningRate(((NativeRecord2112*)(domain)), value)));
        }
        public static unsafe double GetModelThreshold(void* domain) {
            return NativeMethods.GetModelThreshold(((NativeRecord2112*)(domain)));
        }
        public static unsafe ReturnCode SetDomainNBFineTuneIterationsLimit(void* domain, ulong index) {
            return ((ReturnCode)(NativeMethods.SetDomainNBFineTuneIterationsLimit(((NativeRecord2112*)(domain)), index)));
        }
        public static unsafe long GetModelOffset(void* domain) {
            return NativeMethods.GetModelOffset(((NativeRecord2112*)(domain)));
        }
        public static unsafe ReturnCode LearnDomainTables(void* domain) {
            return ((ReturnCode)(NativeMethods.LearnDomainTables(((NativeRecord2112*)(domain)))));
        }
        public static unsafe int DomainLikelihoodIsPropagated(void* domain) {
            return NativeMethods.DomainLikelihoodIsPropagated(((NativeRecord2112*)(domain)));
        }
        public static unsafe long NewDomainCase(void* domain) {
            return NativeMethods.NewDomainCase(((NativeRecord2112*)(domain)));
        }
        /// <summary>
        /// The phase and mode are each cast to their native enums by value. PropagateJunctionTree
        /// does the same for a junction tree.
        /// </summary>
        public static unsafe ReturnCode PropagateDomain(void* domain, EquilibriumKind phase, EvidenceModeKind option) {
            return ((ReturnCode)(NativeMethods.PropagateDomain(((NativeRecord2112*)(domain)), ((NativeEquilibriumKind)(phase)), ((NativeEvidenceModeKind)(option)))));
        }
        public static unsafe ReturnCode ResetDomainInferenceEngine(void* domain) {
            return ((ReturnCode)(NativeMethods.ResetDomainInferenceEngine(((NativeRecord2112*)(domain)))));
        }
        public static unsafe ReturnCode RetractDomainFindings(void* domain) {
            return ((ReturnCode)(NativeMethods.RetractDomainFindings(((NativeRecord2112*)(domain)))));
        }
        /// <summary>
        /// Comparing useValue with the local set to true gives the same result as testing useValue
        /// directly. The value string is converted in both branches, but it reaches the engine only
        /// when useValue is true. For example, with useValue false, the name and value are both
        /// converted, a null pointer is passed in place of the value, and both buffers are still
        /// freed.
        /// </summary>
        public static unsafe ReturnCode SaveDomainAsKB(void* domain, string name, string value, bool useValue) {
            bool expected = true;
            sbyte* nativeName = NativeMethods.ToNativeString(name);
            sbyte* nativeValue = NativeMethods.ToNativeString(value);
            NativeErrorCode result;
            if ((useValue == expected)) {
                result = NativeMethods.SaveDomainAsKB(((NativeRecord2112*)(domain)), nativeName, nativeValue);
            }
            else {
                result = NativeMethods.SaveDomainAsKB(((NativeRecord2112*)(domain)), nativeName, ((sbyte*)(0)));
            }
            // Freed whichever branch ran, because the value buffer was created before the test.
            NativeMethods.FreeNativeString(nativeValue);
            NativeMethods.FreeNativeString(nativeName);
            return ((ReturnCode)(result));
        }
        public static unsafe ReturnCode SaveDomainCase(void* domain, string name) {
            sbyte* nativeName = NativeMethods.ToNativeString(name);
            NativeErrorCode result = NativeMethods.SaveDomainCase(((NativeRecord2112*)(domain)), nativeName);
            NativeMethods.FreeNativeString(nativeName);
            return ((ReturnCode)(result));
        }
        /// <summary>
        /// The indices pointer and the count are passed through untouched. Four native objects are
        /// built: three strings and one node array. All are freed in reverse order of creation once
        /// the engine returns.
        /// </summary>
        public static unsafe ReturnCode SaveDomainCases(void* domain, string source, List<ObjectHandle> nodes, long* indices, int count, string firstOption, string secondOption) {
            NativeRecord576** nativeNodes;
            sbyte* nativeSecondOption;
            sbyte* nativeFirstOption;
            sbyte* nativeSource = NativeMethods.ToNativeString(source);
            nativeFirstOption = NativeMethods.ToNativeString(firstOption);
            nativeSecondOption = NativeMethods.ToNativeString(secondOption);
            nativeNodes = NativeMethods.ToNativeNodeArray(nodes);
            NativeErrorCode result = NativeMethods.SaveDomainCases(((NativeRecord2112*)(domain)), nativeSource, nativeNodes, indices, count, nativeFirstOption, nativeSecondOption);
            NativeMethods.free(nativeNodes);
            NativeMethods.FreeNativeString(nativeSecondOption);
            NativeMethods.FreeNativeString(nativeFirstOption);
            NativeMethods.FreeNativeString(nativeSource);
            return ((ReturnCode)(result));
        }
        public static unsafe ReturnCode SaveDomainToMemory(void* domain) {
            return ((ReturnCode)(NativeMethods.SaveDomainToMemory(((NativeRecord2112*)(domain)))));
        }
        /// <summary>
        /// The uint seed is forwarded as-is.
        /// </summary>
        public static unsafe ReturnCode SeedDomainRandom(void* domain, uint flags) {
            return ((ReturnCode)(NativeMethods.SeedDomainRandom(((NativeRecord2112*)(domain)), flags)));
        }
        /// <summary>
        /// The case index and the count value are forwarded in that order.
        /// </summary>
        public static unsafe ReturnCode SetDomainCaseCount(void* domain, ulong index, double value) {
            return ((ReturnCode)(NativeMethods.SetDomainCaseCount(((NativeRecord2112*)(domain)), index, value)));
        }
        public static unsafe ReturnCode SetDomainConcurrencyLevel(void* domain, ulong index) {
            return ((ReturnCode)(NativeMethods.SetDomainConcurrencyLevel(((NativeRecord2112*)(domain)), index)));
        }
        public static unsafe ReturnCode SetDomainEMConcurrencyLevel(void* domain, ulong index) {
            return ((ReturnCode)(NativeMethods.SetDomainEMConcurrencyLevel(((NativeRecord2112*)(domain)), index)));
        }
        public static unsafe ReturnCode SetDomainGrainSize(void* domain, ulong index) {
            return ((ReturnCode)(NativeMethods.SetDomainGrainSize(((NativeRecord2112*)(domain)), index)));
        }
        public static unsafe ReturnCode SetDomainLogLikelihoodTolerance(void* domain, double value) {
            return ((ReturnCode)(NativeMethods.SetDomainLogLikelihoodTolerance(((NativeRecord2112*)(domain)), value)));
        }
        public static unsafe ReturnCode SetDomainMaxNumberOfEMIterations(void* domain, ulong index) {
            return ((ReturnCode)(NativeMethods.SetDomainMaxNumberOfEMIterations(((NativeRecord2112*)(domain)), index)));
        }
        public static unsafe ReturnCode SetDomainMaxNumberOfSeparators(void* domain, ulong index) {
            return ((ReturnCode)(NativeMethods.SetDomainMaxNumberOfSeparators(((NativeRecord2112*)(domain)), index)));
        }
        public static unsafe ReturnCode SetDomainNumberOfCases(void* domain, ulong index) {
            return ((ReturnCode)(NativeMethods.SetDomainNumberOfCases(((NativeRecord2112*)(domain)), index)));
        }
        public static unsafe ReturnCode SetDomainSignificanceLevel(void* domain, double value) {
            return ((ReturnCode)(NativeMethods.SetDomainSignificanceLevel(((NativeRecord2112*)(domain)), value)));
        }
        public static unsafe ReturnCode SimulateDomain(void* domain) {
            return ((ReturnCode)(NativeMethods.SimulateDomain(((NativeRecord2112*)(domain)))));
        }
        public static unsafe int DomainTablesToPropagate(void* domain) {
            return NativeMethods.DomainTablesToPropagate(((NativeRecord2112*)(domain)));
        }
        public static unsafe ReturnCode UncompileDomain(void* domain) {
            return ((ReturnCode)(NativeMethods.UncompileDomain(((NativeRecord2112*)(domain)))));
        }
        /// <summary>
        /// Junction-tree handles are cast to NativeRecord232, matching the key and sample wrappers.
        /// The predicates return the engine's raw int flag.
        /// </summary>
        public static unsafe int JunctionTreeCgEvidenceIsPropagated(void* sample) {
            return NativeMethods.JunctionTreeCgEvidenceIsPropagated(((NativeRecord232*)(sample)));
        }
        public static unsafe int JunctionTreeEquilibriumIs(void* sample, EquilibriumKind phase) {
            return NativeMethods.JunctionTreeEquilibriumIs(((NativeRecord232*)(sample)), ((NativeEquilibriumKind)(phase)));
        }
        public static unsafe int JunctionTreeEvidenceIsPropagated(void* sample) {
            return NativeMethods.JunctionTreeEvidenceIsPropagated(((NativeRecord232*)(sample)));
        }
        public static unsafe int JunctionTreeEvidenceModeIs(void* sample, EvidenceModeKind option) {
            return NativeMethods.JunctionTreeEvidenceModeIs(((NativeRecord232*)(sample)), ((NativeEvidenceModeKind)(option)));
        }
        public static unsafe int JunctionTreeEvidenceToPropagate(void* sample) {
            return NativeMethods.JunctionTreeEvidenceToPropagate(((NativeRecord232*)(sample)));
        }
        /// <summary>
        /// Clique handles are cast to NativeBlock120 for the key, handle, next and parent wrappers
        /// alike.
        /// </summary>
        public static unsafe void SetCliqueKey(void* clique, int index) {
            NativeMethods.SetCliqueKey(((NativeBlock120*)(clique)), index);
        }
        public static unsafe int GetCliqueKey(void* clique) {
            return NativeMethods.GetCliqueKey(((NativeBlock120*)(clique)));
        }
        public static unsafe void* GetCliqueHandle(void* clique) {
            return NativeMethods.GetCliqueHandle(((NativeBlock120*)(clique)));
        }
        public static unsafe void* GetCliqueNextHandle(void* clique) {
            return NativeMethods.GetCliqueNextHandle(((NativeBlock120*)(clique)));
        }
        public static unsafe void* GetCliqueParentHandle(void* clique) {
            return NativeMethods.GetCliqueParentHandle(((NativeBlock120*)(clique)));
        }
        public static unsafe void* GetSampleFirstHandle(void* sample) {
            return NativeMethods.GetSampleFirstHandle(((NativeRecord232*)(sample)));
        }
        public static unsafe double GetSampleScore(void* sample) {
            return NativeMethods.GetSampleScore(((NativeRecord232*)(sample)));
        }
        public static unsafe void* GetJunctionTreeRoot(void* sample) {
            return NativeMethods.GetJunctionTreeRoot(((NativeRecord232*)(sample)));
        }
        public static unsafe int JunctionTreeLikelihoodIsPropagated(void* sample) {
            return NativeMethods.JunctionTreeLikelihoodIsPropagated(((NativeRecord232*)(sample)));
        }
        /// <summary>
        /// Uses the same enum casts as PropagateDomain, but targets a single junction tree record.
        /// </summary>
        public static unsafe ReturnCode PropagateJunctionTree(void* sample, EquilibriumKind phase, EvidenceModeKind option) {
            return ((ReturnCode)(NativeMethods.PropagateJunctionTree(((NativeRecord232*)(sample)), ((NativeEquilibriumKind)(phase)), ((NativeEvidenceModeKind)(option)))));
        }
        public static unsafe int JunctionTreeTablesToPropagate(void* sample) {
            return NativeMethods.JunctionTreeTablesToPropagate(((NativeRecord232*)(sample)));
        }
        /// <summary>
        /// Both strings are converted before the call and freed afterwards, second first. The
        /// domain pointer is returned untyped.
        /// </summary>
        public static unsafe void* CreateModelFromPaths(string first, string second) {
            sbyte* nativeSecond;
            sbyte* nativeFirst = NativeMethods.ToNativeString(first);
            nativeSecond = NativeMethods.ToNativeString(second);
            NativeRecord2112* domain = NativeMethods.CreateModelFromPaths(nativeFirst, nativeSecond);
            NativeMethods.FreeNativeString(nativeSecond);
            NativeMethods.FreeNativeString(nativeFirst);
            return ((void*)(domain));
        }
        /// <summary>
        /// Takes a matrix handle (NativeBlock128), such as one returned by FindModelMatrix.
        /// </summary>
        public static unsafe ReturnCode DeleteTable(void* matrix) {
            return ((ReturnCode)(NativeMethods.DeleteTable(((NativeBlock128*)(matrix)))));
        }
        public static unsafe double GetMatrixEntryScore(void* matrix, ulong index, void* first, void* second) {
            return NativeMethods.GetMatrixEntryScore(((NativeBlock128*)(matrix)), index, ((NativeRecord576*)(first)), ((NativeRecord576*)(second)));
        }
        /// <summary>
        /// Returns the engine's raw double pointer. This wrapper makes no copy, and the element
        /// count comes from a separate call to GetMatrixSize.
        /// </summary>
        public static unsafe double* GetMatrixValues(void* matrix) {
            return NativeMethods.GetMatrixValues(((NativeBlock128*)(matrix)));
        }
        public static unsafe void NotifyTableChanged(void* matrix) {
            NativeMethods.NotifyTableChanged(((NativeBlock128*)(matrix)));
        }
        public static unsafe ulong GetMatrixSize(void* matrix) {
            return NativeMethods.GetMatrixSize(((NativeBlock128*)(matrix)));
        }
        /// <summary>
        /// The matrix, row index and node are forwarded as given, and the double result is returned
        /// unchanged.
        /// </summary>
        public static unsafe double GetMatrixCellValue(void* matrix, ulong index, void* node) {
            return NativeMethods.GetMatrixCellValue(((NativeBlock128*)(matrix)), index, ((NativeRecord576*)(node)));
        }
        public static unsafe void* GetTableNodes(void* matrix) {
            return NativeMethods.GetTableNodes(((NativeBlock128*)(matrix)));
        }
        public static unsafe double GetMatrixCellScore(void* matrix, ulong index, void* node) {
            return NativeMethods.GetMatrixCellScore(((NativeBlock128*)(matrix)), index, ((NativeRecord576*)(node)));
        }
        public static unsafe double GetMatrixInterpolation(void* matrix, double first, double second) {
            return NativeMethods.GetMatrixInterpolation(((NativeBlock128*)(matrix)), first, second);
        }
        public static unsafe double GetNodeTableScore(void* node, double value) {
            return NativeMethods.GetNodeTableScore(((NativeRecord576*)(node)), value);
        }
        /// <summary>
        /// The node list is flattened for the call and freed right after, so the engine sees the
        /// order only during this call.
        /// </summary>
        public static unsafe ReturnCode ReorderTableNodes(void* matrix, List<ObjectHandle> nodes) {
            NativeRecord576** nativeNodes = NativeMethods.ToNativeNodeArray(nodes);
            NativeErrorCode result = NativeMethods.ReorderTableNodes(((NativeBlock128*)(matrix)), nativeNodes);
            NativeMethods.free(nativeNodes);
            return ((ReturnCode)(result));
        }
        /// <summary>
        /// Cluster handles are cast to NativeRecord64, the record that CreateNodeModel returns.
        /// </summary>
        public static unsafe void SetModelKey(void* cluster, int index) {
            NativeMethods.SetModelKey(((NativeRecord64*)(cluster)), index);
        }
        public static unsafe int GetModelKey(void* cluster) {
            return NativeMethods.GetModelKey(((NativeRecord64*)(cluster)));
        }
        /// <summary>
        /// The node list is converted for the call and freed after it. The new cluster is returned
        /// as an untyped pointer.
        /// </summary>
        public static unsafe void* CreateNodeModel(void* node, List<ObjectHandle> nodes) {
            NativeRecord576** nativeNodes = NativeMethods.ToNativeNodeArray(nodes);
            NativeRecord64* cluster = NativeMethods.CreateNodeModel(((NativeRecord576*)(node)), nativeNodes);
            NativeMethods.free(nativeNodes);
            return ((void*)(cluster));
        }
        public static unsafe ReturnCode DeleteNodeModel(void* cluster) {
            return ((ReturnCode)(NativeMethods.DeleteNodeModel(((NativeRecord64*)(cluster)))));
        }
        public static unsafe void* GetClusterHandle(void* cluster) {
            return NativeMethods.GetClusterHandle(((NativeRecord64*)(cluster)));
        }
        public static unsafe void* GetNodeClusterHandle(void* node) {
            return NativeMethods.GetNodeClusterHandle(((NativeRecord576*)(node)));
        }
        public static unsafe ulong GetClusterSize(void* cluster) {
            return NativeMethods.GetClusterSize(((NativeRecord64*)(cluster)));
        }
        public static unsafe ReturnCode SetModelNumberOfSamplesPerInterval(void* cluster, ulong index) {
            return ((ReturnCode)(NativeMethods.SetModelNumberOfSamplesPerInterval(((NativeRecord64*)(cluster)), index)));
        }
        public static unsafe long GetClusterOrder(void* cluster) {
            return NativeMethods.GetClusterOrder(((NativeRecord64*)(cluster)));
        }
        /// <summary>
        /// Unlike GetPropertyName, this frees the label buffer with free after copying it. The
        /// engine therefore hands ownership of this string to the caller of the native function.
        /// </summary>
        public static unsafe string GetPropertyLabel(void* property) {
            sbyte* label = NativeMethods.GetPropertyLabel(((NativeRecord24C*)(property)));
            string text = NativeMethods.FromNativeString(label);
            NativeMethods.free(label);
            return text;
        }
        /// <summary>
        /// Follows the same copy-then-free sequence as GetPropertyLabel, so each call receives a
        /// buffer that belongs to it.
        /// </summary>
        public static unsafe string DataSetToCsvString(void* data_set, int index) {
            sbyte* name = NativeMethods.DataSetToCsvString(((NativeBlock80*)(data_set)), index);
            string text = NativeMethods.FromNativeString(name);
            NativeMethods.free(name);
            return text;
        }
        /// <summary>
        /// The description buffer is freed after copying, like GetPropertyLabel.
        /// </summary>
        public static unsafe string GetModelDescription(void* domain) {
            sbyte* description = NativeMethods.GetModelDescription(((NativeRecord2112*)(domain)));
            string text = NativeMethods.FromNativeString(description);
            NativeMethods.free(description);
            return text;
        }
        /// <summary>
        /// The group label is freed after copying, in the same way.
        /// </summary>
        public static unsafe string GetGroupLabel(void* group) {
            sbyte* label = NativeMethods.GetGroupLabel(((NativeRecord48A*)(group)));
            string text = NativeMethods.FromNativeString(label);
            NativeMethods.free(label);
            return text;
        }
        public static unsafe void* CreateNodeExpression(void* node) {
            return NativeMethods.CreateNodeExpression(((NativeRecord576*)(node)));
        }
        /// <summary>
        /// The native operator is cast to OperatorKind by value.
        /// </summary>
        public static unsafe OperatorKind GetExpressionOperator(void* property) {
            return ((OperatorKind)(NativeMethods.GetExpressionOperator(((NativeRecord24C*)(property)))));
        }
        public static unsafe int GetPropertyCount(void* property) {
            return NativeMethods.GetPropertyCount(((NativeRecord24C*)(property)));
        }
        public static unsafe void* GetPropertyHandle(void* property) {
            return NativeMethods.GetPropertyHandle(((NativeRecord24C*)(property)));
        }
        public static unsafe void* GetPropertyNextHandle(void* property) {
            return NativeMethods.GetPropertyNextHandle(((NativeRecord24C*)(property)));
        }
        /// <summary>
        /// The int argument is forwarded as-is, and the new expression pointer is returned untyped.
        /// </summary>
        public static unsafe void* CreateBooleanExpression(int value) {
            return NativeMethods.CreateBooleanExpression(value);
        }
        public static unsafe int GetPropertyIndex(void* property) {
            return NativeMethods.GetPropertyIndex(((NativeRecord24C*)(property)));
        }
        /// <summary>
        /// The name buffer is freed once the engine has created the property.
        /// </summary>
        public static unsafe void* CreatePropertyNamed(string name) {
            sbyte* nativeName = NativeMethods.ToNativeString(name);
            NativeRecord24C* property = NativeMethods.CreatePropertyNamed(nativeName);
            NativeMethods.FreeNativeString(nativeName);
            return ((void*)(property));
        }
        public static unsafe void* CreateScoreHandle(double value) {
            return NativeMethods.CreateScoreHandle(value);
        }
        /// <summary>
        /// Requests count slots of 8 bytes. The overflow test compares against ulong.MaxValue / 8,
        /// which is 2305843009213693951. For count 4, length is 4 and the request is 32 bytes.
        /// </summary>
        public static unsafe void* AllocateArray(int count) {
            ulong length = ((ulong)(count));
            long size;
            // A negative count turns into a huge length when cast to ulong. For example, -1
            // becomes 18446744073709551615, which exceeds the limit, so size is set to -1.
            if ((length > (ulong.MaxValue / 8))) {
                size = -1;
            }
            else {
                // Reached only when length * 8 cannot overflow, so the multiplication is exact.
                size = ((long)(length)) * 8;
            }
            // A size of -1 is cast back to ulong.MaxValue here, so an overflowing request asks for
            // the largest possible size instead of a wrapped small product.
            return NativeMethods.AllocateMemory(((ulong)(size)));
        }
        /// <summary>
        /// Memory from AllocateArray can be returned through this method, which
        /// uses the same free routine.
        /// </summary>
        public static unsafe void ReleaseBuffer(void* buffer) {
            NativeMethods.free(buffer);
        }
        /// <summary>
        /// The untyped buffer is reinterpreted as an array of expression pointers. This wrapper
        /// neither measures it nor frees it.
        /// </summary>
        public static unsafe void* CreateCompositeExpression(OperatorKind kind, void* properties) {
            return NativeMethods.CreateCompositeExpression(((NativeOperatorKind)(kind)), ((NativeRecord24C**)(properties)));
        }
        public static unsafe ReturnCode DeleteExpression(void* property) {
            return ((ReturnCode)(NativeMethods.DeleteExpression(((NativeRecord24C*)(property)))));
        }
        public static unsafe void* GetClusterEntry(void* cluster, ulong index) {
            return NativeMethods.GetClusterEntry(((NativeRecord64*)(cluster)), index);
        }
        /// <summary>
        /// The cluster, slot index and expression are forwarded in that order.
        /// </summary>
        public static unsafe ReturnCode SetModelExpression(void* cluster, ulong index, void* property) {
            return ((ReturnCode)(NativeMethods.SetModelExpression(((NativeRecord64*)(cluster)), index, ((NativeRecord24C*)(property)))));
        }
        /// <summary>
        /// Copies the name without freeing it, unlike GetPropertyLabel.
        /// </summary>
        public static unsafe string GetPropertyName(void* property) {
            return NativeMethods.FromNativeString(NativeMethods.GetPropertyName(((NativeRecord24C*)(property))));
        }
        public static unsafe double GetPropertyScore(void* property) {
            return NativeMethods.GetPropertyScore(((NativeRecord24C*)(property)));
        }
        /// <summary>
        /// indices is caller-owned storage that the engine reads or writes. The table is cast as a
        /// matrix record.
        /// </summary>
        public static unsafe ReturnCode GetTableConfiguration(void* table, ulong* indices, ulong index) {
            return ((ReturnCode)(NativeMethods.GetTableConfiguration(((NativeBlock128*)(table)), indices, index)));
        }
        public static unsafe ulong GetMatrixRowIndex(void* matrix, ulong* indices) {
            return NativeMethods.GetMatrixRowIndex(((NativeBlock128*)(matrix)), indices);
        }
        public static unsafe int IsDomainTriangulated(void* domain) {
            return NativeMethods.IsDomainTriangulated(((NativeRecord2112*)(domain)));
        }
        public static unsafe int IsDomainTriangulatedForBK(void* domain) {
            return NativeMethods.IsDomainTriangulatedForBK(((NativeRecord2112*)(domain)));
        }
        public static unsafe ulong GetSampleCapacity(void* sample) {
            return NativeMethods.GetSampleCapacity(((NativeRecord232*)(sample)));
        }
        public static unsafe ulong GetSampleMaximum(void* sample) {
            return NativeMethods.GetSampleMaximum(((NativeRecord232*)(sample)));
        }
        public static unsafe ulong GetMatrixCapacity(void* matrix) {
            return NativeMethods.GetMatrixCapacity(((NativeBlock128*)(matrix)));
        }
        public static unsafe ReturnCode ComputeNodeSensitivityData(void* node, ulong index) {
            return ((ReturnCode)(NativeMethods.ComputeNodeSensitivityData(((NativeRecord576*)(node)), index)));
        }
        /// <summary>
        /// The four results are written through caller-owned double pointers, and each one must
        /// point to writable storage.
        /// </summary>
        public static unsafe ReturnCode GetNodeSensitivityConstants(void* node, ulong index, double* first, double* second, double* third, double* fourth) {
            return ((ReturnCode)(NativeMethods.GetNodeSensitivityConstants(((NativeRecord576*)(node)), index, first, second, third, fourth)));
        }
        public static unsafe void* GetModelAuxHandle(void* domain) {
            return NativeMethods.GetModelAuxHandle(((NativeRecord2112*)(domain)));
        }
        /// <summary>
        /// The node list is converted and freed around the call. The states pointer is forwarded
        /// without conversion, so it must hold whatever layout the engine expects.
        /// </summary>
        public static unsafe ReturnCode ComputeDomainSensitivityData(void* domain, List<ObjectHandle> nodes, ulong* states) {
            NativeRecord576** nativeNodes = NativeMethods.ToNativeNodeArray(nodes);
            NativeErrorCode result = NativeMethods.ComputeDomainSensitivityData(((NativeRecord2112*)(domain)), nativeNodes, states);
            NativeMethods.free(nativeNodes);
            return ((ReturnCode)(result));
        }
        /// <summary>
        /// Two ulong selectors followed by four caller-owned double outputs, forwarded in order.
        /// </summary>
        public static unsafe ReturnCode GetNodeSensitivityConstantsByOutput(void* node, ulong first, ulong second, double* firstValue, double* secondValue, double* thirdValue, double* fourthValue) {
            return ((ReturnCode)(NativeMethods.GetNodeSensitivityConstantsByOutput(((NativeRecord576*)(node)), first, second, firstValue, secondValue, thirdValue, fourthValue)));
        }
        public static unsafe void* GetModelItemHandle(void* domain, ulong index) {
            return NativeMethods.GetModelItemHandle(((NativeRecord2112*)(domain)), index);
        }
        public static unsafe double GetModelStatistic(void* domain) {
            return NativeMethods.GetModelStatistic(((NativeRecord2112*)(domain)));
        }
        public static unsafe ReturnCode UpdateDomainPolicies(void* domain) {
            return ((ReturnCode)(NativeMethods.UpdateDomainPolicies(((NativeRecord2112*)(domain)))));
        }
        public static unsafe void* GetNodeSummaryHandle(void* node) {
            return NativeMethods.GetNodeSummaryHandle(((NativeRecord576*)(node)));
        }
        public static unsafe long GetModelRevision(void* domain) {
            return NativeMethods.GetModelRevision(((NativeRecord2112*)(domain)));
        }
        /// <summary>
        /// Returns a raw ulong pointer from the engine. No copy is made here.
        /// </summary>
        public static unsafe ulong* GetModelDataPointer(void* domain, ulong index) {
            return NativeMethods.GetModelDataPointer(((NativeRecord2112*)(domain)), index);
        }
        public static unsafe double GetModelItemScore(void* domain, ulong index) {
            return NativeMethods.GetModelItemScore(((NativeRecord2112*)(domain)), index);
        }
        /// <summary>
        /// The node list is freed after the call, and the double is forwarded unchanged.
        /// </summary>
        public static unsafe ReturnCode FindDomainMAPConfigurations(void* domain, List<ObjectHandle> nodes, double value) {
            NativeRecord576** nativeNodes = NativeMethods.ToNativeNodeArray(nodes);
            NativeErrorCode result = NativeMethods.FindDomainMAPConfigurations(((NativeRecord2112*)(domain)), nativeNodes, value);
            NativeMethods.free(nativeNodes);
            return ((ReturnCode)(result));
        }
        public static unsafe double GetNodeWeight(void* node) {
            return NativeMethods.GetNodeWeight(((NativeRecord576*)(node)));
        }
        public static unsafe double GetNodeCost(void* node) {
            return NativeMethods.GetNodeCost(((NativeRecord576*)(node)));
        }
        /// <summary>
        /// Both enums are cast by value, in the same way as CreateNodeOfKind.
        /// </summary>
        public static unsafe ReturnCode SetNodeSubtype(void* node, NodeCategory category, NodeSubtype subtype) {
            return ((ReturnCode)(NativeMethods.SetNodeSubtype(((NativeRecord576*)(node)), ((NativeNodeCategory)(category)), ((NativeNodeSubtype)(subtype)))));
        }
        public static unsafe void* GetNodeNextHandle(void* node) {
            return NativeMethods.GetNodeNextHandle(((NativeRecord576*)(node)));
        }
        /// <summary>
        /// Same flatten-call-free sequence as TriangulateDomainWithOrder.
        /// </summary>
        public static unsafe ReturnCode SetDomainInitialTriangulation(void* domain, List<ObjectHandle> nodes) {
            NativeRecord576** nativeNodes = NativeMethods.ToNativeNodeArray(nodes);
            NativeErrorCode result = NativeMethods.SetDomainInitialTriangulation(((NativeRecord2112*)(domain)), nativeNodes);
            NativeMethods.free(nativeNodes);
            return ((ReturnCode)(result));
        }
        public static unsafe ReturnCode SetDomainMaxSeparatorSize(void* domain, ulong index) {
            return ((ReturnCode)(NativeMethods.SetDomainMaxSeparatorSize(((NativeRecord2112*)(domain)), index)));
        }
        public static unsafe long GetModelCompactCount(void* domain) {
            return NativeMethods.GetModelCompactCount(((NativeRecord2112*)(domain)));
        }
        /// <summary>
        /// X and Y are node handles cast to NativeRecord576. x, y and count pass through as ulong
        /// values, in the order given.
        /// </summary>
        public static unsafe ReturnCode ComputeNodeExplanationData(void* X, ulong x, void* Y, ulong y, ulong count) {
            return ((ReturnCode)(NativeMethods.ComputeNodeExplanationData(((NativeRecord576*)(X)), x, ((NativeRecord576*)(Y)), y, count)));
        }
        public static unsafe long GetModelRevisionCount(void* domain) {
            return NativeMethods.GetModelRevisionCount(((NativeRecord2112*)(domain)));
        }
        public static unsafe void* GetModelHandleAt(void* domain, ulong index) {
            return NativeMethods.GetModelHandleAt(((NativeRecord2112*)(domain)), index);
        }
        public static unsafe double GetModelValueAt(void* domain, ulong index) {
            return NativeMethods.GetModelValueAt(((NativeRecord2112*)(domain)), index);
        }
        /// <summary>
        /// The state names are converted into a native string array. The array is freed only when
        /// the conversion produced a non-null pointer.
        /// </summary>
        public static unsafe ReturnCode ReorderNodeStates(void* node, string[] states) {
            sbyte** nativeStates = NativeMethods.ToNativeStringArray(states);
            NativeErrorCode result = NativeMethods.ReorderNodeStates(((NativeRecord576*)(node)), nativeStates);
            // Guards the free, so a null result from the conversion is never passed to
            // FreeNativeStringArray.
            if ((nativeStates != null)) {
                NativeMethods.FreeNativeStringArray(nativeStates);
            }
            return ((ReturnCode)(result));
        }
        /// <summary>
        /// Takes a class handle and a ulong, and returns a domain pointer for the domain wrappers.
        /// </summary>
        public static unsafe void* CreateDBNDomainFromClass(void* table, ulong index) {
            return NativeMethods.CreateDBNDomainFromClass(((NativeBlock2112*)(table)), index);
        }
        public static unsafe void* CreateNodeTemporalClone(void* node) {
            return NativeMethods.CreateNodeTemporalClone(((NativeRecord576*)(node)));
        }
        public static unsafe void* GetNodeFrontHandle(void* node) {
            return NativeMethods.GetNodeFrontHandle(((NativeRecord576*)(node)));
        }
        public static unsafe void* GetNodeLinkedHandle(void* node) {
            return NativeMethods.GetNodeLinkedHandle(((NativeRecord576*)(node)));
        }
        /// <summary>
        /// Same enum cast as TriangulateDomain. TriangulateDomainDBNForBK below differs only in the
        /// entry point it calls.
        /// </summary>
        public static unsafe ReturnCode TriangulateDomainDBN(void* domain, TriangulationKind flag) {
            return ((ReturnCode)(NativeMethods.TriangulateDomainDBN(((NativeRecord2112*)(domain)), ((NativeTriangulationKind)(flag)))));
        }
        public static unsafe ReturnCode TriangulateDomainDBNForBK(void* domain, TriangulationKind flag) {
            return ((ReturnCode)(NativeMethods.TriangulateDomainDBNForBK(((NativeRecord2112*)(domain)), ((NativeTriangulationKind)(flag)))));
        }
        public static unsafe long GetModelLastIndex(void* domain) {
            return NativeMethods.GetModelLastIndex(((NativeRecord2112*)(domain)));
        }
        /// <summary>
        /// The ulong step is forwarded unchanged.
        /// </summary>
        public static unsafe ReturnCode MoveDomainDBNWindow(void* domain, ulong index) {
            return ((ReturnCode)(NativeMethods.MoveDomainDBNWindow(((NativeRecord2112*)(domain)), index)));
        }
        public static unsafe ReturnCode InitializeDomainDBNWindow(void* domain) {
            return ((ReturnCode)(NativeMethods.InitializeDomainDBNWindow(((NativeRecord2112*)(domain)))));
        }
        public static unsafe ReturnCode ComputeDomainDBNPredictions(void* domain, ulong index) {
            return ((ReturnCode)(NativeMethods.ComputeDomainDBNPredictions(((NativeRecord2112*)(domain)), index)));
        }
        public static unsafe double GetNodeStateRatio(void* node, ulong first, ulong second) {
            return NativeMethods.GetNodeStateRatio(((NativeRecord576*)(node)), first, second);
        }
        public static unsafe double GetNodeStateWeight(void* node, ulong index) {
            return NativeMethods.GetNodeStateWeight(((NativeRecord576*)(node)), index);
        }
        public static unsafe double GetNodeStateDensity(void* node, ulong index) {
            return NativeMethods.GetNodeStateDensity(((NativeRecord576*)(node)), index);
        }
        public static unsafe double GetNodeStateOffset(void* node, ulong index) {
            return NativeMethods.GetNodeStateOffset(((NativeRecord576*)(node)), index);
        }
        /// <summary>
        /// Both strings are converted, passed, and freed in reverse order. The group pointer comes
        /// back untyped.
        /// </summary>
        public static unsafe void* CreateGroupFromNames(string first, string second) {
            sbyte* nativeSecond;
            sbyte* nativeFirst = NativeMethods.ToNativeString(first);
            nativeSecond = NativeMethods.ToNativeString(second);
            NativeRecord48A* group = NativeMethods.CreateGroupFromNames(nativeFirst, nativeSecond);
            NativeMethods.FreeNativeString(nativeSecond);
            NativeMethods.FreeNativeString(nativeFirst);
            return ((void*)(group));
        }
        /// <summary>
        /// Follows the same pattern as SaveDomainAsKB, but targets a group. The value is
        /// always converted, and it is forwarded only when useValue is true.
        /// </summary>
        public static unsafe ReturnCode SaveClassCollectionAsKB(void* group, string name, string value, bool useValue) {
            bool expected = true;
            sbyte* nativeName = NativeMethods.ToNativeString(name);
            sbyte* nativeValue = NativeMethods.ToNativeString(value);
            NativeErrorCode result;
            if ((useValue == expected)) {
                result = NativeMethods.SaveClassCollectionAsKB(((NativeRecord48A*)(group)), nativeName, nativeValue);
            }
            else {
                result = NativeMethods.SaveClassCollectionAsKB(((NativeRecord48A*)(group)), nativeName, ((sbyte*)(0)));
            }
            // Both buffers are freed on either branch, as in SaveDomainAsKB.
            NativeMethods.FreeNativeString(nativeValue);
            NativeMethods.FreeNativeString(nativeName);
            return ((ReturnCode)(result));
        }
        /// <summary>
        /// Data sets are cast to NativeBlock80 by every data-set wrapper below.
        /// </summary>
        public static unsafe void* CreateDataSetHandle() {
            return NativeMethods.CreateDataSetHandle();
        }
        public static unsafe ReturnCode DeleteDataSet(void* data_set) {
            return ((ReturnCode)(NativeMethods.DeleteDataSet(((NativeBlock80*)(data_set)))));
        }
        /// <summary>
        /// Stores a registry index on the data set, using the same scheme as the other key setters.
        /// </summary>
        public static unsafe void SetDataSetKey(void* ds, int index) {
            NativeMethods.SetDataSetKey(((NativeBlock80*)(ds)), index);
        }
        public static unsafe int GetDataSetCount(void* ds) {
            return NativeMethods.GetDataSetCount(((NativeBlock80*)(ds)));
        }
        public static unsafe long GetDataSetSize(void* data_set) {
            return NativeMethods.GetDataSetSize(((NativeBlock80*)(data_set)));
        }
        public static unsafe long GetDataSetRows(void* data_set) {
            return NativeMethods.GetDataSetRows(((NativeBlock80*)(data_set)));
        }
        public static unsafe long NewDataSetRow(void* data_set) {
            return NativeMethods.NewDataSetRow(((NativeBlock80*)(data_set)));
        }
        /// <summary>
        /// The column name is freed after the engine adds the column. The long result is returned
        /// unchanged.
        /// </summary>
        public static unsafe long NewDataSetColumn(void* data_set, string name) {
            sbyte* nativeName = NativeMethods.ToNativeString(name);
            long result = NativeMethods.NewDataSetColumn(((NativeBlock80*)(data_set)), nativeName);
            NativeMethods.FreeNativeString(nativeName);
            return result;
        }
        public static unsafe ReturnCode MoveDataSetColumn(void* data_set, ulong first, ulong second) {
            return ((ReturnCode)(NativeMethods.MoveDataSetColumn(((NativeBlock80*)(data_set)), first, second)));
        }
        public static unsafe ReturnCode MoveDataSetRow(void* data_set, ulong first, ulong second) {
            return ((ReturnCode)(NativeMethods.MoveDataSetRow(((NativeBlock80*)(data_set)), first, second)));
        }
        public static unsafe ReturnCode DeleteDataSetRow(void* data_set, ulong index) {
            return ((ReturnCode)(NativeMethods.DeleteDataSetRow(((NativeBlock80*)(data_set)), index)));
        }
        public static unsafe ReturnCode DeleteDataSetColumn(void* data_set, ulong index) {
            return ((ReturnCode)(NativeMethods.DeleteDataSetColumn(((NativeBlock80*)(data_set)), index)));
        }
        /// <summary>
        /// Row and column come first as ulong values, then the text, which is freed after the call.
        /// </summary>
        public static unsafe ReturnCode SetDataSetCell(void* data_set, ulong first, ulong second, string text) {
            sbyte* nativeText = NativeMethods.ToNativeString(text);
            NativeErrorCode result = NativeMethods.SetDataSetCell(((NativeBlock80*)(data_set)), first, second, nativeText);
            NativeMethods.FreeNativeString(nativeText);
            return ((ReturnCode)(result));
        }
        /// <summary>
        /// The cell text is copied and left unfreed.
        /// </summary>
        public static unsafe string GetDataSetCellText(void* data_set, ulong first, ulong second) {
            return NativeMethods.FromNativeString(NativeMethods.GetDataSetCellText(((NativeBlock80*)(data_set)), first, second));
        }
        /// <summary>
        /// The search text is converted and freed around the call, and the long result is returned
        /// as-is.
        /// </summary>
        public static unsafe long FindDataSetCellIndex(void* data_set, ulong index, string text) {
            sbyte* nativeText = NativeMethods.ToNativeString(text);
            long result = NativeMethods.FindDataSetCellIndex(((NativeBlock80*)(data_set)), index, nativeText);
            NativeMethods.FreeNativeString(nativeText);
            return result;
        }
        public static unsafe long FindDataSetCellIndexAt(void* data_set, ulong first, ulong second, string text) {
            sbyte* nativeText = NativeMethods.ToNativeString(text);
            long result = NativeMethods.FindDataSetCellIndexAt(((NativeBlock80*)(data_set)), first, second, nativeText);
            NativeMethods.FreeNativeString(nativeText);
            return result;
        }
        public static unsafe int GetDataSetRowCount(void* data_set, ulong index) {
            return NativeMethods.GetDataSetRowCount(((NativeBlock80*)(data_set)), index);
        }
        public static unsafe int GetDataSetColumnCount(void* data_set, ulong index) {
            return NativeMethods.GetDataSetColumnCount(((NativeBlock80*)(data_set)), index);
        }
        public static unsafe int GetDataSetStateCount(void* data_set, ulong index) {
            return NativeMethods.GetDataSetStateCount(((NativeBlock80*)(data_set)), index);
        }
        public static unsafe string GetDataSetColumnLabel(void* data_set, ulong index) {
            return NativeMethods.FromNativeString(NativeMethods.GetDataSetColumnLabel(((NativeBlock80*)(data_set)), index));
        }
        public static unsafe ReturnCode SetDataSetColumnName(void* data_set, ulong index, string name) {
            sbyte* nativeName = NativeMethods.ToNativeString(name);
            NativeErrorCode result = NativeMethods.SetDataSetColumnName(((NativeBlock80*)(data_set)), index, nativeName);
            NativeMethods.FreeNativeString(nativeName);
            return ((ReturnCode)(result));
        }
        /// <summary>
        /// The array of names is copied into managed strings, then only the outer native array is
        /// freed with free. This wrapper does not free the individual strings.
        /// </summary>
        public static unsafe string[] GetDataSetColumnNames(void* data_set, ulong index) {
            sbyte** nativeNames = NativeMethods.GetDataSetColumnNames(((NativeBlock80*)(data_set)), index);
            string[] names = NativeMethods.FromNativeStringArray(nativeNames);
            NativeMethods.free(nativeNames);
            return names;
        }
        /// <summary>
        /// The element count is written through the caller's pointer. The returned double pointer
        /// is not copied.
        /// </summary>
        public static unsafe double* GetDataSetValues(void* data_set, ulong first, ulong second, ulong* count) {
            return NativeMethods.GetDataSetValues(((NativeBlock80*)(data_set)), first, second, count);
        }
        public static unsafe double* SetDataSetValues(void* data_set, ulong index, double value) {
            return NativeMethods.SetDataSetValues(((NativeBlock80*)(data_set)), index, value);
        }
        public static unsafe double* GetDataSetValuePointer(void* data_set, ulong first, ulong second) {
            return NativeMethods.GetDataSetValuePointer(((NativeBlock80*)(data_set)), first, second);
        }
        /// <summary>
        /// values and count are forwarded as-is, so count must not exceed what values holds.
        /// </summary>
        public static unsafe ReturnCode SetDataSetRow(void* data_set, ulong index, double* values, ulong count) {
            return ((ReturnCode)(NativeMethods.SetDataSetRow(((NativeBlock80*)(data_set)), index, values, count)));
        }
        /// <summary>
        /// Both strings are converted and freed in reverse order after the engine replaces matching
        /// cells in the column.
        /// </summary>
        public static unsafe ReturnCode ReplaceDataSetValue(void* data_set, ulong column, string value, string new_value) {
            sbyte* nativeNewValue;
            sbyte* nativeValue = NativeMethods.ToNativeString(value);
            nativeNewValue = NativeMethods.ToNativeString(new_value);
            NativeErrorCode result = NativeMethods.ReplaceDataSetValue(((NativeBlock80*)(data_set)), column, nativeValue, nativeNewValue);
            NativeMethods.FreeNativeString(nativeNewValue);
            NativeMethods.FreeNativeString(nativeValue);
            return ((ReturnCode)(result));
        }
        public static unsafe ReturnCode GetDataSetRecordOutcome(void* data_set, ulong index) {
            return ((ReturnCode)(NativeMethods.GetDataSetRecordOutcome(((NativeBlock80*)(data_set)), index)));
        }
        /// <summary>
        /// Mixes record kinds: a domain (NativeRecord2112) and a data set (NativeBlock80), plus a
        /// column index.
        /// </summary>
        public static unsafe void* GetModelColumnHandle(void* domain, void* data_set, ulong column) {
            return NativeMethods.GetModelColumnHandle(((NativeRecord2112*)(domain)), ((NativeBlock80*)(data_set)), column);
        }
        /// <summary>
        /// The first row and the row count are forwarded as ulong values, unchecked here.
        /// </summary>
        public static unsafe ReturnCode AddDomainCases(void* domain, void* data_set, ulong first_row, ulong row_count) {
            return ((ReturnCode)(NativeMethods.AddDomainCases(((NativeRecord2112*)(domain)), ((NativeBlock80*)(data_set)), first_row, row_count)));
        }
        /// <summary>
        /// The int option is forwarded unchanged, and the file name is freed after the save.
        /// </summary>
        public static unsafe ReturnCode SaveDataSetAsCsv(void* data_set, string name, int value) {
            sbyte* nativeName = NativeMethods.ToNativeString(name);
            NativeErrorCode result = NativeMethods.SaveDataSetAsCsv(((NativeBlock80*)(data_set)), nativeName, value);
            NativeMethods.FreeNativeString(nativeName);
            return ((ReturnCode)(result));
        }
        public static unsafe ReturnCode AdaptDomainClassTablesUsingFractionalUpdate(void* domain) {
            return ((ReturnCode)(NativeMethods.AdaptDomainClassTablesUsingFractionalUpdate(((NativeRecord2112*)(domain)))));
        }
        public static unsafe ReturnCode AdaptDomainClassTablesUsingOnlineEM(void* domain, double value) {
            return ((ReturnCode)(NativeMethods.AdaptDomainClassTablesUsingOnlineEM(((NativeRecord2112*)(domain)), value)));
        }
        /// <summary>
        /// Same flatten-call-free sequence as the other list-taking wrappers.
        /// </summary>
        public static unsafe ReturnCode FindModelByDataNodes(void* domain, List<ObjectHandle> nodes) {
            NativeRecord576** nativeNodes = NativeMethods.ToNativeNodeArray(nodes);
            NativeErrorCode result = NativeMethods.FindModelByDataNodes(((NativeRecord2112*)(domain)), nativeNodes);
            NativeMethods.free(nativeNodes);
            return ((ReturnCode)(result));
        }
        /// <summary>
        /// Reads entry index of a null-terminated node array; the null entry ends the list.
        /// </summary>
        public static unsafe void* GetListItem(void* list, int index) {
            // There is no bounds check. For the list {a, b, null}, index 0 gives a, 1 gives b and
            // 2 gives null, and any higher index reads past the terminator.
            return ((void**)(list))[index];
        }
        /// <summary>
        /// The text or file name is converted for the call and freed after it. The callback is
        /// kept alive until the engine returns, as it may fire during the whole parse.
        /// </summary>
        public static unsafe void* ParseModel(string netStringOrFileName, NotifyCallback cb) {
            sbyte* nativeName = NativeMethods.ToNativeString(netStringOrFileName);
            NativeRecord2112* result = NativeMethods.ParseModel(nativeName, cb);
            NativeMethods.FreeNativeString(nativeName);
            System.GC.KeepAlive(cb);
            return result;
        }
        /// <summary>
        /// Uses the same string and callback handling as ParseModel, but works on an existing
        /// domain and returns a status.
        /// </summary>
        public static unsafe ReturnCode ParseModelCase(void* domain, string fileName, NotifyCallback cb) {
            sbyte* nativeName = NativeMethods.ToNativeString(fileName);
            NativeErrorCode result = NativeMethods.ParseModelCase(((NativeRecord2112*)(domain)), nativeName, cb);
            NativeMethods.FreeNativeString(nativeName);
            System.GC.KeepAlive(cb);
            return ((ReturnCode)(result));
        }
        /// <summary>
        /// Same as ParseModelCase, calling the engine's multi-case entry point.
        /// </summary>
        public static unsafe ReturnCode ParseModelCases(void* domain, string fileName, NotifyCallback cb) {
            sbyte* nativeName = NativeMethods.ToNativeString(fileName);
            NativeErrorCode result = NativeMethods.ParseModelCases(((NativeRecord2112*)(domain)), nativeName, cb);
            NativeMethods.FreeNativeString(nativeName);
            System.GC.KeepAlive(cb);
            return ((ReturnCode)(result));
        }
        /// <summary>
        /// The separator char is passed as an int, as the engine takes it.
        /// </summary>
        public static unsafe void* CreateDataSetFromCsv(string csvStringOrFileName, char separator, NotifyCallback cb) {
            // The text or file name is converted for the call and freed after it, and the delegate
            // is kept alive until the engine returns.
            sbyte* nativeName = NativeMethods.ToNativeString(csvStringOrFileName);
            NativeBlock80* result = NativeMethods.CreateDataSetFromCsv(nativeName, separator, cb);
            NativeMethods.FreeNativeString(nativeName);
            System.GC.KeepAlive(cb);
            return result;
        }
        /// <summary>
        /// The cluster is cast to NativeRecord64. The parsed expression pointer is returned untyped
        /// after the text buffer is freed.
        /// </summary>
        public static unsafe void* ParseExpressionForModel(string expression, void* cluster, NotifyCallback cb) {
            sbyte* nativeText = NativeMethods.ToNativeString(expression);
            NativeRecord24C* result = NativeMethods.ParseExpressionForModel(nativeText, ((NativeRecord64*)(cluster)), cb);
            NativeMethods.FreeNativeString(nativeText);
            System.GC.KeepAlive(cb);
            return result;
        }
        /// <summary>
        /// Two delegates go to the engine, and both are kept reachable until the call returns,
        /// since either may be invoked while the file is parsed.
        /// </summary>
        public static unsafe ReturnCode ParseClassCollectionClasses(void* group, string fileName, NotifyCallback cb, LogCallback insertClass) {
            sbyte* nativeName = NativeMethods.ToNativeString(fileName);
            NativeErrorCode result = NativeMethods.ParseClassCollectionClasses(((NativeRecord48A*)(group)), nativeName, cb, insertClass);
            NativeMethods.FreeNativeString(nativeName);
            System.GC.KeepAlive(cb);
            System.GC.KeepAlive(insertClass);
            return ((ReturnCode)(result));
        }
    }
}
