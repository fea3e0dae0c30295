/*
 * Wraps one native domain behind a managed object: each public method forwards to a NativeBridge
 * call on GetNativeHandle() and passes the native status or result through an ExceptionIxsazo
 * check. Every constructor and Clone follows the same sequence: create the native domain, reject a
 * null result, wrap it in an ObjectHandle that points back at this object, register that handle in
 * HandleRegistry and store the returned key on the native domain. Integer arguments and results
 * cross the boundary through IntegerConverter.prune, and most numeric getters treat a negative
 * native result as failure. The only managed state besides the handle is mapNodeCount.
 * FindMAPConfigurations writes it and GetMAPConfiguration reads it, so a MAP search must succeed
 * before its configurations are read.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using global::System;
using BayesNet.Interop;
using ObjectHandle = Callbacks.ObjectHandle;
using HandleRegistry = Callbacks.HandleRegistry;
using NotifyCallback = Callbacks.NotifyCallback;
using EquilibriumKind = Callbacks.Constants.EquilibriumKind;
using EvidenceModeKind = Callbacks.Constants.EvidenceModeKind;
using TriangulationKind = Callbacks.Constants.TriangulationKind;
namespace HAPI
{
    /// <summary>
    /// The Guid and ClassInterface(AutoDual) attributes give the class a fixed COM identity and a
    /// dual interface generated from its public members.
    /// </summary>
    [Guid("3070798c-eb88-83ae-0549-265b6ac20d2b")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class Domain : global::HAPI.NetworkModel, global::System.ICloneable
    {
        /// <summary>
        /// Maps Equilibrium to the native kind case by case rather than by casting, so the enum's
        /// numbers never reach native code. H_EQUILIBRIUM_NONE and any undefined value, such as
        /// (Equilibrium)99, both give EquilibriumKind.None.
        /// </summary>
        internal static EquilibriumKind toC(Equilibrium eq)
        {
            switch (eq)
            {
                case Domain.Equilibrium.H_EQUILIBRIUM_SUM: return EquilibriumKind.Sum;
                case Domain.Equilibrium.H_EQUILIBRIUM_MAX: return EquilibriumKind.Max;
                default: return EquilibriumKind.None;
            }
        }

        /// <summary>
        /// Only NORMAL yields the normal code (20). Every other value, including an undefined one
        /// such as (EvidenceMode)22, becomes the fast-retraction code 21, so the native side only
        /// ever receives one of those two numbers.
        /// </summary>
        internal static EvidenceModeKind toC(EvidenceMode mode)
        {
            return mode != EvidenceMode.H_EVIDENCE_MODE_NORMAL
                ? (EvidenceModeKind)EvidenceMode.H_EVIDENCE_MODE_FAST_RETRACTION
                : (EvidenceModeKind)EvidenceMode.H_EVIDENCE_MODE_NORMAL;
        }

        /// <summary>
        /// Number of nodes given to the last successful FindMAPConfigurations call, and
        /// GetMAPConfiguration reads exactly this many states per configuration. It stays 0 until a
        /// search succeeds, and Clone copies it to the new domain along with every other field.
        /// </summary>
        private ulong mapNodeCount = 0;

        /// <summary>
        /// Creates an empty native domain. Handle is assigned before GetNativeHandle is called, so
        /// the registry key is stored on the object just created, and a null native result throws
        /// before anything is registered.
        /// </summary>
        public unsafe Domain()
        {
            var model = NativeBridge.CreateDomain();
            ExceptionIxsazo.ThrowIfNull(model);
            Handle = new ObjectHandle(this, model);
            NativeBridge.SetDomainKey(GetNativeHandle(), HandleRegistry.Register(Handle));
        }

        /// <summary>
        /// Builds a domain from a class. The class is checked for null and then for being alive
        /// before any native call, so a deleted class fails with an argument error instead of
        /// reaching NativeBridge.
        /// </summary>
        public unsafe Domain(Class cls)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(cls);
            ExceptionIxsazo.ThrowArgumentNotAlive(!cls.IsAlive());
            var model = NativeBridge.CreateDomainFromClass(cls.GetNativeHandle());
            ExceptionIxsazo.ThrowIfNull(model);
            Handle = new ObjectHandle(this, model);
            NativeBridge.SetDomainKey(GetNativeHandle(), HandleRegistry.Register(Handle));
        }

        /// <summary>
        /// Same steps as the single-class constructor, but through CreateDBNDomainFromClass.
        /// numberOfSlices is passed on unchanged, with no managed range check.
        /// </summary>
        public unsafe Domain(Class cls, ulong numberOfSlices)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(cls);
            ExceptionIxsazo.ThrowArgumentNotAlive(!cls.IsAlive());
            var model = NativeBridge.CreateDBNDomainFromClass(cls.GetNativeHandle(), numberOfSlices);
            ExceptionIxsazo.ThrowIfNull(model);
            Handle = new ObjectHandle(this, model);
            NativeBridge.SetDomainKey(GetNativeHandle(), HandleRegistry.Register(Handle));
        }

        /// <summary>
        /// Loads a domain from a file. Only the file name is checked for null; password may be
        /// null, which is what the one-argument overload passes.
        /// </summary>
        public unsafe Domain(string hkbFileName, string password)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(hkbFileName == null);
            var model = NativeBridge.CreateModelFromPaths(hkbFileName, password);
            ExceptionIxsazo.ThrowIfNull(model);
            Handle = new ObjectHandle(this, model);
            NativeBridge.SetDomainKey(GetNativeHandle(), HandleRegistry.Register(Handle));
        }

        public Domain(string hkbFileName) : this(hkbFileName, (string)null) { }

        /// <summary>
        /// Both arguments must be non-null. ParseErrorCallbackFactory turns the listener into a
        /// NotifyCallback that goes to ParseModel with the text or file name; after that the usual
        /// create, wrap, register and store-key sequence runs.
        /// </summary>
        public unsafe Domain(string netStringOrFileName, ParseListener parseListener)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(netStringOrFileName);
            ExceptionIxsazo.ThrowArgumentIsNull(parseListener);
            NotifyCallback cb = ParseErrorCallbackFactory.GetParseErrorCallback(parseListener);
            var model = NativeBridge.ParseModel(netStringOrFileName, cb);
            ExceptionIxsazo.ThrowIfNull(model);
            Handle = new ObjectHandle(this, model);
            var registration = HandleRegistry.Register(Handle);
            NativeBridge.SetDomainKey(GetNativeHandle(), registration);
        }

        public override unsafe void Delete()
        {
            ExceptionIxsazo.ThrowException(NativeBridge.DeleteDomain(GetNativeHandle()));
        }

        public unsafe void Adapt()
        {
            ExceptionIxsazo.ThrowException(NativeBridge.AdaptDomain(GetNativeHandle()));
        }

        /// <summary>
        /// Returns the native result when it is zero or more; ThrowIfUnderZero throws on a negative
        /// value. Compress, GetConflict, GetSignificanceLevel and most other double getters here
        /// follow the same pattern.
        /// </summary>
        public unsafe double Approximate(double epsilon)
        {
            var result = NativeBridge.ApproximateDomain(GetNativeHandle(), epsilon);
            ExceptionIxsazo.ThrowIfUnderZero(result);
            return result;
        }

        public unsafe bool CgEvidenceIsPropagated()
        {
            return ExceptionIxsazo.CheckBoolean(NativeBridge.DomainCgEvidenceIsPropagated(GetNativeHandle()));
        }

        /// <summary>
        /// MemberwiseClone copies every field, including Handle and mapNodeCount, so the copy
        /// starts out sharing this domain's handle. It then gets its own ObjectHandle over the
        /// native copy and its own registry key; without that replacement both objects would drive
        /// one native domain.
        /// </summary>
        public unsafe object Clone()
        {
            Domain newNet = (Domain)MemberwiseClone();
            var model = NativeBridge.CloneDomain(GetNativeHandle());
            ExceptionIxsazo.ThrowIfNull(model);
            newNet.Handle = new ObjectHandle(newNet, model);
            NativeBridge.SetDomainKey(newNet.GetNativeHandle(), HandleRegistry.Register(newNet.Handle));
            return newNet;
        }

        public unsafe void Compile()
        {
            ExceptionIxsazo.ThrowException(NativeBridge.CompileDomain(GetNativeHandle()));
        }

        public unsafe void Triangulate(TriangulationMethod method)
        {
            ExceptionIxsazo.ThrowException(NativeBridge.TriangulateDomain(GetNativeHandle(), (TriangulationKind)method));
        }

        /// <summary>
        /// The order is passed as the handles of the list's nodes; the list itself is not checked
        /// for null here.
        /// </summary>
        public unsafe void TriangulateWithOrder(global::HAPI.NodeList order)
        {
            ExceptionIxsazo.ThrowException(NativeBridge.TriangulateDomainWithOrder(GetNativeHandle(), order.GetNodeHandles()));
        }

        /// <summary>
        /// Triangulates, then compiles. If Compile throws an ExceptionIxsazo, Uncompile runs before
        /// the same exception is rethrown. A failure in Triangulate itself is not followed by
        /// Uncompile, and an exception thrown by Uncompile replaces the original one.
        /// </summary>
        public void CompileTriangulate(TriangulationMethod method)
        {
            Triangulate(method);
            try
            {
                Compile();
            }
            catch (ExceptionIxsazo e)
            {
                Uncompile();
                throw e;
            }
        }

        public void TriangulateDefault()
        {
            // H_TM_BEST_GREEDY (20) is the method used when the caller does not pick one.
            Triangulate(TriangulationMethod.H_TM_BEST_GREEDY);
        }

        public unsafe double Compress()
        {
            var result = NativeBridge.CompressDomain(GetNativeHandle());
            ExceptionIxsazo.ThrowIfUnderZero(result);
            return result;
        }

        /// <summary>
        /// caseIndex goes through IntegerConverter.prune before reaching native code, as the long
        /// arguments of the other case, setting and index methods do.
        /// </summary>
        public unsafe void EnterCase(long caseIndex)
        {
            ExceptionIxsazo.ThrowException(NativeBridge.EnterDomainCase(GetNativeHandle(), IntegerConverter.prune(caseIndex)));
        }

        /// <summary>
        /// The argument goes through the switch-based toC, so asking about H_EQUILIBRIUM_NONE or an
        /// undefined value both test EquilibriumKind.None.
        /// </summary>
        public unsafe bool EquilibriumIs(Equilibrium equilibrium)
        {
            return ExceptionIxsazo.CheckBoolean(NativeBridge.DomainEquilibriumIs(GetNativeHandle(), toC(equilibrium)));
        }

        public unsafe bool EvidenceIsPropagated()
        {
            return ExceptionIxsazo.CheckBoolean(NativeBridge.DomainEvidenceIsPropagated(GetNativeHandle()));
        }

        public unsafe bool EvidenceModeIs(EvidenceMode evidenceMode)
        {
            return ExceptionIxsazo.CheckBoolean(NativeBridge.DomainEvidenceModeIs(GetNativeHandle(), toC(evidenceMode)));
        }

        public unsafe bool EvidenceToPropagate()
        {
            return ExceptionIxsazo.CheckBoolean(NativeBridge.DomainEvidenceToPropagate(GetNativeHandle()));
        }

        public unsafe double GetAIC()
        {
            var result = NativeBridge.GetDomainAIC(GetNativeHandle());
            // AIC, BIC, the log-likelihood values and the expected utility can be negative (a
            // log-likelihood usually is). These getters therefore make the separate parameterless
            // ThrowException call after the native read instead of checking the sign of the
            // result.
            ExceptionIxsazo.ThrowException();
            return result;
        }

        public unsafe double GetBIC()
        {
            var result = NativeBridge.GetDomainBIC(GetNativeHandle());
            ExceptionIxsazo.ThrowException();
            return result;
        }

        public unsafe double GetApproximationConstant()
        {
            var result = NativeBridge.GetModelAverageValue(GetNativeHandle());
            ExceptionIxsazo.ThrowException();
            return result;
        }

        public unsafe double GetCaseCount(long caseIndex)
        {
            var result = NativeBridge.GetModelWeightAt(GetNativeHandle(), IntegerConverter.prune(caseIndex));
            ExceptionIxsazo.ThrowIfUnderZero(result);
            return result;
        }

        public unsafe long GetConcurrencyLevel()
        {
            var result = NativeBridge.GetModelCountLong(GetNativeHandle());
            ExceptionIxsazo.ThrowIfUnderZero(result);
            // Long getters share one shape: reject a negative native result, then cast to ulong
            // and prune to long. The cast only happens after the sign check, so -1 throws instead
            // of turning into 18446744073709551615.
            return IntegerConverter.prune((ulong)result);
        }

        public unsafe double GetConflict()
        {
            var result = NativeBridge.GetDomainConflict(GetNativeHandle());
            ExceptionIxsazo.ThrowIfUnderZero(result);
            return result;
        }

        public unsafe NodeList GetDConnectedNodesSoft(NodeList source, NodeList hard, NodeList soft)
        {
            // One bool covers all three null checks, so the exception cannot tell which list was
            // null.
            ExceptionIxsazo.ThrowArgumentIsNull(source == null || hard == null || soft == null);
            return new NodeList(NativeBridge.ComputeModelIntersection(GetNativeHandle(), source.GetNodeHandles(), hard.GetNodeHandles(), soft.GetNodeHandles()));
        }

        public unsafe NodeList GetDConnectedNodes(NodeList source, NodeList hard)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(source == null || hard == null);
            // Same native call as GetDConnectedNodesSoft, with an empty handle list as the soft
            // argument.
            return new NodeList(NativeBridge.ComputeModelIntersection(GetNativeHandle(), source.GetNodeHandles(), hard.GetNodeHandles(), new List<ObjectHandle>()));
        }

        public unsafe NodeList GetDSeparatedNodesSoft(NodeList source, NodeList hard, NodeList soft)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(source == null || hard == null || soft == null);
            return new NodeList(NativeBridge.ComputeModelUnion(GetNativeHandle(), source.GetNodeHandles(), hard.GetNodeHandles(), soft.GetNodeHandles()));
        }

        public unsafe NodeList GetDSeparatedNodes(NodeList source, NodeList hard)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(source == null || hard == null);
            // Same native call as GetDSeparatedNodesSoft, with an empty handle list as the soft
            // argument.
            return new NodeList(NativeBridge.ComputeModelUnion(GetNativeHandle(), source.GetNodeHandles(), hard.GetNodeHandles(), new List<ObjectHandle>()));
        }

        public unsafe NodeList GetEliminationOrder()
        {
            return new NodeList(NativeBridge.GetModelLastHandle(GetNativeHandle()));
        }

        public unsafe long GetGrainSize()
        {
            var result = NativeBridge.GetModelStamp(GetNativeHandle());
            ExceptionIxsazo.ThrowIfUnderZero(result);
            return IntegerConverter.prune((ulong)result);
        }

        /// <summary>
        /// The native result of GetDomainFirstJunctionTree is wrapped in a new JunctionTreeList.
        /// </summary>
        public unsafe JunctionTreeList GetJunctionTrees()
        {
            return new JunctionTreeList(NativeBridge.GetDomainFirstJunctionTree(GetNativeHandle()));
        }

        public unsafe double GetLogLikelihood()
        {
            var result = NativeBridge.GetDomainLogLikelihood(GetNativeHandle());
            ExceptionIxsazo.ThrowException();
            return result;
        }

        public unsafe double GetLogLikelihoodTolerance()
        {
            var result = NativeBridge.GetDomainLogLikelihoodTolerance(GetNativeHandle());
            ExceptionIxsazo.ThrowException();
            return result;
        }

        public unsafe double GetLogNormalizationConstant()
        {
            var result = NativeBridge.GetDomainLogNormalizationConstant(GetNativeHandle());
            ExceptionIxsazo.ThrowException();
            return result;
        }

        public unsafe Table GetMarginal(NodeList nodes)
        {
            // nodes must be non-null. The native result for their handles is handed to
            // Table.GetOrWrap rather than to a new Table.
            ExceptionIxsazo.ThrowArgumentIsNull(nodes);
            return Table.GetOrWrap(NativeBridge.FindModelMatrix(GetNativeHandle(), nodes.GetNodeHandles()));
        }

        public unsafe long GetMaxNumberOfEMIterations()
        {
            var result = NativeBridge.GetModelOrdinal(GetNativeHandle());
            ExceptionIxsazo.ThrowIfUnderZero(result);
            return IntegerConverter.prune((ulong)result);
        }

        public unsafe long GetMaxNumberOfSeparators()
        {
            var result = NativeBridge.GetModelRank(GetNativeHandle());
            ExceptionIxsazo.ThrowIfUnderZero(result);
            return IntegerConverter.prune((ulong)result);
        }

        public unsafe double GetNormalDeviate(double mean, double variance)
        {
            var result = NativeBridge.GetDomainNormalDeviate(GetNativeHandle(), mean, variance);
            ExceptionIxsazo.ThrowIfUnderZero(result);
            return result;
        }

        public unsafe double GetNormalizationConstant()
        {
            var result = NativeBridge.GetModelNormalizedValue(GetNativeHandle());
            ExceptionIxsazo.ThrowIfUnderZero(result);
            return result;
        }

        public unsafe long GetNumberOfCases()
        {
            var result = NativeBridge.GetModelIdentifier(GetNativeHandle());
            ExceptionIxsazo.ThrowIfUnderZero(result);
            return IntegerConverter.prune((ulong)result);
        }

        public unsafe double GetSignificanceLevel()
        {
            var result = NativeBridge.GetDomainSignificanceLevel(GetNativeHandle());
            ExceptionIxsazo.ThrowIfUnderZero(result);
            return result;
        }

        public unsafe void SetInitialTriangulation(NodeList order)
        {
            ExceptionIxsazo.ThrowException(NativeBridge.SetDomainInitialTriangulation(GetNativeHandle(), order.GetNodeHandles()));
        }

        public unsafe void SetMaxSeparatorSize(long size)
        {
            // Zero is accepted, and any negative size is refused with ExceptionUsage before the
            // native call: -1 throws, 0 goes through.
            bool sizeNotNegative = size >= 0;
            if (!sizeNotNegative) throw new ExceptionUsage("Maximum separator size must be nonnegative");
            ExceptionIxsazo.ThrowException(NativeBridge.SetDomainMaxSeparatorSize(GetNativeHandle(), IntegerConverter.prune(size)));
        }

        public unsafe long GetMaxSeparatorSize()
        {
            var result = NativeBridge.GetModelCompactCount(GetNativeHandle());
            ExceptionIxsazo.ThrowIfUnderZero(result);
            return IntegerConverter.prune((ulong)result);
        }

        public unsafe double GetUniformDeviate()
        {
            var result = NativeBridge.GetDomainUniformDeviate(GetNativeHandle());
            ExceptionIxsazo.ThrowIfUnderZero(result);
            return result;
        }

        public unsafe void Initialize()
        {
            ExceptionIxsazo.ThrowException(NativeBridge.InitializeDomain(GetNativeHandle()));
        }

        public unsafe bool IsCompiled()
        {
            return ExceptionIxsazo.CheckBoolean(NativeBridge.IsDomainCompiled(GetNativeHandle()));
        }

        public unsafe bool IsCompressed()
        {
            return ExceptionIxsazo.CheckBoolean(NativeBridge.IsDomainCompressed(GetNativeHandle()));
        }

        public unsafe void LearnClassTables()
        {
            ExceptionIxsazo.ThrowException(NativeBridge.LearnDomainClassTables(GetNativeHandle()));
        }

        public unsafe void LearnStructure()
        {
            ExceptionIxsazo.ThrowException(NativeBridge.LearnDomainStructure(GetNativeHandle()));
        }

        public unsafe void LearnTreeStructure(Node root, Node target)
        {
            // root and target may each be null, since both go through Node.NativeHandleOrZero. The
            // two shorter overloads use this to pass null for target, or for both.
            ExceptionIxsazo.ThrowException(NativeBridge.LearnDomainTreeStructure(GetNativeHandle(), Node.NativeHandleOrZero(root), Node.NativeHandleOrZero(target)));
        }

        public void LearnTreeStructure(Node root)
        {
            LearnTreeStructure(root, null);
        }

        public void LearnTreeStructure()
        {
            LearnTreeStructure(null, null);
        }

        public unsafe void LearnHNBStructure(Node target)
        {
            // Uses Node.RequireNativeHandle for target, unlike LearnTreeStructure, whose nodes go
            // through NativeHandleOrZero so they can be null. FineTuneNBTables handles its target
            // the same way.
            ExceptionIxsazo.ThrowException(NativeBridge.LearnDomainHNBStructure(GetNativeHandle(), Node.RequireNativeHandle(target)));
        }

        public unsafe void FineTuneNBTables(Node target)
        {
            ExceptionIxsazo.ThrowException(NativeBridge.FineTuneDomainNBTables(GetNativeHandle(), Node.RequireNativeHandle(target)));
        }

        public unsafe void SetNBFineTuneLearningRate(double learningRate)
        {
            ExceptionIxsazo.ThrowException(NativeBridge.SetDomainNBFineTuneLearningRate(GetNativeHandle(), learningRate));
        }

        public unsafe double GetNBFineTuneLearningRate()
        {
            var result = NativeBridge.GetModelThreshold(GetNativeHandle());
            ExceptionIxsazo.ThrowIfUnderZero(result);
            return result;
        }

        public unsafe void SetNBFineTuneIterationsLimit(long limit)
        {
            // Zero and negative limits are refused with ExceptionUsage before the native call: 0
            // throws and 1 passes. SetMaxSeparatorSize, by contrast, accepts zero.
            bool limitPositive = limit > 0;
            if (!limitPositive) throw new ExceptionUsage("NB fine-tune iterations-limit must be positive");
            ExceptionIxsazo.ThrowException(NativeBridge.SetDomainNBFineTuneIterationsLimit(GetNativeHandle(), IntegerConverter.prune(limit)));
        }

        public unsafe long GetNBFineTuneIterationsLimit()
        {
            var result = NativeBridge.GetModelOffset(GetNativeHandle());
            ExceptionIxsazo.ThrowIfUnderZero(result);
            return IntegerConverter.prune((ulong)result);
        }

        public unsafe void LearnTables()
        {
            ExceptionIxsazo.ThrowException(NativeBridge.LearnDomainTables(GetNativeHandle()));
        }

        public unsafe void SetEMConcurrencyLevel(long level)
        {
            // level is pruned and passed on with no managed sign check, as in SetConcurrencyLevel
            // and SetGrainSize.
            ExceptionIxsazo.ThrowException(NativeBridge.SetDomainEMConcurrencyLevel(GetNativeHandle(), IntegerConverter.prune(level)));
        }

        public unsafe long GetEMConcurrencyLevel()
        {
            var result = NativeBridge.GetModelSize(GetNativeHandle());
            ExceptionIxsazo.ThrowIfUnderZero(result);
            return IntegerConverter.prune((ulong)result);
        }

        private unsafe bool LikelihoodIsPropagated()
        {
            return ExceptionIxsazo.CheckBoolean(NativeBridge.DomainLikelihoodIsPropagated(GetNativeHandle()));
        }

        public unsafe long NewCase()
        {
            // The native result is checked for sign and pruned to long before it is returned.
            var result = NativeBridge.NewDomainCase(GetNativeHandle());
            ExceptionIxsazo.ThrowIfUnderZero(result);
            return IntegerConverter.prune((ulong)result);
        }

        public unsafe void ParseCase(string fileName, ParseListener parseListener)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(fileName);
            ExceptionIxsazo.ThrowArgumentIsNull(parseListener);
            // File name and listener are both required. The listener reaches ParseModelCase as a
            // NotifyCallback from ParseErrorCallbackFactory, the same way the parsing constructor
            // and ParseCases use it.
            NotifyCallback cb = ParseErrorCallbackFactory.GetParseErrorCallback(parseListener);
            ExceptionIxsazo.ThrowException(NativeBridge.ParseModelCase(GetNativeHandle(), fileName, cb));
        }

        public unsafe void ParseCases(string fileName, ParseListener parseListener)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(fileName);
            ExceptionIxsazo.ThrowArgumentIsNull(parseListener);
            NotifyCallback cb = ParseErrorCallbackFactory.GetParseErrorCallback(parseListener);
            ExceptionIxsazo.ThrowException(NativeBridge.ParseModelCases(GetNativeHandle(), fileName, cb));
        }

        public unsafe void Propagate(Equilibrium equilibrium, EvidenceMode evidenceMode)
        {
            // Both settings go through toC. An unknown equilibrium becomes None, and any evidence
            // mode other than NORMAL becomes fast retraction.
            ExceptionIxsazo.ThrowException(NativeBridge.PropagateDomain(GetNativeHandle(), toC(equilibrium), toC(evidenceMode)));
        }

        public unsafe void ResetInferenceEngine()
        {
            ExceptionIxsazo.ThrowException(NativeBridge.ResetDomainInferenceEngine(GetNativeHandle()));
        }

        public unsafe void RetractFindings()
        {
            ExceptionIxsazo.ThrowException(NativeBridge.RetractDomainFindings(GetNativeHandle()));
        }

        public unsafe void SaveAsKB(string fileName)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(fileName);
            // Saves without protection: it passes an empty password and false for the flag, where
            // SaveAsKBProtected passes its password and true.
            ExceptionIxsazo.ThrowException(NativeBridge.SaveDomainAsKB(GetNativeHandle(), fileName, "", false));
        }

        public unsafe void SaveAsKBProtected(string fileName, string password)
        {
            // File name and password must both be non-null, and one bool covers both checks.
            ExceptionIxsazo.ThrowArgumentIsNull(fileName == null || password == null);
            ExceptionIxsazo.ThrowException(NativeBridge.SaveDomainAsKB(GetNativeHandle(), fileName, password, true));
        }

        public unsafe void SaveCase(string fileName)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(fileName);
            ExceptionIxsazo.ThrowException(NativeBridge.SaveDomainCase(GetNativeHandle(), fileName));
        }

        /// <summary>
        /// Writes the given cases of the given nodes as CSV text: a column named after each node
        /// and a row for each case, with the node's state label or value, or missingData where the
        /// case leaves it unset (an empty field when null). A null separator is a comma, the one
        /// ParseCases reads.
        /// </summary>
        public unsafe void SaveCases(string fileName, NodeList nodes, long[] cases, string separator, string missingData)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(fileName == null || nodes == null || cases == null);
            // fixed pins the cases array so its address stays valid during the native call, and
            // cases.Length goes along as the count. For an empty array, C# yields a null pointer
            // alongside a count of 0. The longs are passed as they are, not through
            // IntegerConverter.prune.
            fixed (long* indices = cases)
            {
                ExceptionIxsazo.ThrowException(NativeBridge.SaveDomainCases(GetNativeHandle(), fileName, nodes.GetNodeHandles(), indices, cases.Length, separator, missingData));
            }
        }

        public unsafe void SaveToMemory()
        {
            ExceptionIxsazo.ThrowException(NativeBridge.SaveDomainToMemory(GetNativeHandle()));
        }

        public unsafe void SeedRandom(int seed)
        {
            // In the default unchecked context the int seed is reinterpreted as uint, so negative
            // seeds are accepted: -1 becomes 4294967295.
            ExceptionIxsazo.ThrowException(NativeBridge.SeedDomainRandom(GetNativeHandle(), (uint)seed));
        }

        public unsafe void SetCaseCount(long caseIndex, double caseCount)
        {
            ExceptionIxsazo.ThrowException(NativeBridge.SetDomainCaseCount(GetNativeHandle(), IntegerConverter.prune(caseIndex), caseCount));
        }

        public unsafe void SetConcurrencyLevel(long level)
        {
            ExceptionIxsazo.ThrowException(NativeBridge.SetDomainConcurrencyLevel(GetNativeHandle(), IntegerConverter.prune(level)));
        }

        public unsafe void SetGrainSize(long size)
        {
            ExceptionIxsazo.ThrowException(NativeBridge.SetDomainGrainSize(GetNativeHandle(), IntegerConverter.prune(size)));
        }

        public unsafe void SetLogLikelihoodTolerance(double tolerance)
        {
            ExceptionIxsazo.ThrowException(NativeBridge.SetDomainLogLikelihoodTolerance(GetNativeHandle(), tolerance));
        }

        public unsafe void SetMaxNumberOfEMIterations(long count)
        {
            ExceptionIxsazo.ThrowException(NativeBridge.SetDomainMaxNumberOfEMIterations(GetNativeHandle(), IntegerConverter.prune(count)));
        }

        public unsafe void SetMaxNumberOfSeparators(long count)
        {
            ExceptionIxsazo.ThrowException(NativeBridge.SetDomainMaxNumberOfSeparators(GetNativeHandle(), IntegerConverter.prune(count)));
        }

        public unsafe void SetNumberOfCases(long count)
        {
            ExceptionIxsazo.ThrowException(NativeBridge.SetDomainNumberOfCases(GetNativeHandle(), IntegerConverter.prune(count)));
        }

        public unsafe void SetSignificanceLevel(double probability)
        {
            ExceptionIxsazo.ThrowException(NativeBridge.SetDomainSignificanceLevel(GetNativeHandle(), probability));
        }

        public unsafe void Simulate()
        {
            ExceptionIxsazo.ThrowException(NativeBridge.SimulateDomain(GetNativeHandle()));
        }

        public unsafe bool TablesToPropagate()
        {
            return ExceptionIxsazo.CheckBoolean(NativeBridge.DomainTablesToPropagate(GetNativeHandle()));
        }

        public unsafe void Uncompile()
        {
            ExceptionIxsazo.ThrowException(NativeBridge.UncompileDomain(GetNativeHandle()));
        }

        public unsafe bool IsTriangulated()
        {
            return ExceptionIxsazo.CheckBoolean(NativeBridge.IsDomainTriangulated(GetNativeHandle()));
        }

        public unsafe bool IsTriangulatedForBK()
        {
            return ExceptionIxsazo.CheckBoolean(NativeBridge.IsDomainTriangulatedForBK(GetNativeHandle()));
        }

        /// <summary>
        /// Sensitivity data for several outputs at once: node i in state states[i].
        /// </summary>
        public unsafe void ComputeSensitivityData(NodeList nodes, long[] states)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(nodes == null || states == null);
            // The state count must equal the node count, compared as long. For example, 3 nodes
            // with 2 states throw ExceptionUsage before anything is converted or sent.
            if (states.LongLength != nodes.Count)
            {
                throw new ExceptionUsage(ErrorMessages.SizeMismatchMessage);
            }
            // Each state is pruned into a parallel ulong array, which is then pinned for the
            // native call. The node list fixes the order, so states[i] pairs with node i.
            ulong[] nativeStates = new ulong[states.Length];
            for (int i = 0; i < states.Length; i++)
            {
                nativeStates[i] = IntegerConverter.prune(states[i]);
            }
            fixed (ulong* pointer = nativeStates)
            {
                ExceptionIxsazo.ThrowException(NativeBridge.ComputeDomainSensitivityData(GetNativeHandle(), nodes.GetNodeHandles(), pointer));
            }
        }

        public unsafe NodeList GetSensitivitySet()
        {
            return new NodeList(NativeBridge.GetModelAuxHandle(GetNativeHandle()));
        }

        public unsafe NodeList GetSensitivitySetByOutput(long output)
        {
            return new NodeList(NativeBridge.GetModelItemHandle(GetNativeHandle(), IntegerConverter.prune(output)));
        }

        public unsafe double GetExpectedUtility()
        {
            var result = NativeBridge.GetModelStatistic(GetNativeHandle());
            ExceptionIxsazo.ThrowException();
            return result;
        }

        public unsafe void UpdatePolicies()
        {
            ExceptionIxsazo.ThrowException(NativeBridge.UpdateDomainPolicies(GetNativeHandle()));
        }

        public unsafe void FindMAPConfigurations(NodeList nodes, double minProbability)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(nodes);
            ExceptionIxsazo.ThrowException(NativeBridge.FindDomainMAPConfigurations(GetNativeHandle(), nodes.GetNodeHandles(), minProbability));
            // mapNodeCount is written only after the native search returns without ThrowException
            // throwing, so a failed search keeps the previous count. A search over 4 nodes makes
            // each later GetMAPConfiguration return 4 states.
            mapNodeCount = (ulong)nodes.Count;
        }

        public unsafe long GetNumberOfMAPConfigurations()
        {
            var result = NativeBridge.GetModelRevision(GetNativeHandle());
            ExceptionIxsazo.ThrowIfUnderZero(result);
            return IntegerConverter.prune((ulong)result);
        }

        /// <summary>
        /// The state of each node of the last search, in the order they were given.
        /// </summary>
        public unsafe long[] GetMAPConfiguration(long index)
        {
            // Reads mapNodeCount entries from the native pointer, so FindMAPConfigurations must
            // have succeeded on this object first. Before any search the count is 0, and a
            // non-null pointer yields an empty array.
            ulong* states = NativeBridge.GetModelDataPointer(GetNativeHandle(), IntegerConverter.prune(index));
            ExceptionIxsazo.ThrowIfNull(states);
            long[] result = new long[mapNodeCount];
            for (ulong i = 0; i < mapNodeCount; i++)
            {
                result[i] = IntegerConverter.prune(states[i]);
            }
            return result;
        }

        public unsafe double GetProbabilityOfMAPConfiguration(long index)
        {
            // index is pruned, and a negative native score is taken as failure.
            var result = NativeBridge.GetModelItemScore(GetNativeHandle(), IntegerConverter.prune(index));
            ExceptionIxsazo.ThrowIfUnderZero(result);
            return result;
        }

        public unsafe long GetNumberOfExplanations()
        {
            var result = NativeBridge.GetModelRevisionCount(GetNativeHandle());
            ExceptionIxsazo.ThrowIfUnderZero(result);
            return IntegerConverter.prune((ulong)result);
        }

        public unsafe NodeList GetExplanation(long rank)
        {
            return new NodeList(NativeBridge.GetModelHandleAt(GetNativeHandle(), IntegerConverter.prune(rank)));
        }

        public unsafe double GetExplanationScore(long index)
        {
            // index is pruned, and a negative native score is taken as failure, as in
            // GetProbabilityOfMAPConfiguration.
            var result = NativeBridge.GetModelValueAt(GetNativeHandle(), IntegerConverter.prune(index));
            ExceptionIxsazo.ThrowIfUnderZero(result);
            return result;
        }

        public unsafe void TriangulateDBN(TriangulationMethod method)
        {
            ExceptionIxsazo.ThrowException(NativeBridge.TriangulateDomainDBN(GetNativeHandle(), (TriangulationKind)method));
        }

        public unsafe void TriangulateDBNForBK(TriangulationMethod method)
        {
            ExceptionIxsazo.ThrowException(NativeBridge.TriangulateDomainDBNForBK(GetNativeHandle(), (TriangulationKind)method));
        }

        public unsafe long GetDBNWindowOffset()
        {
            var result = NativeBridge.GetModelLastIndex(GetNativeHandle());
            ExceptionIxsazo.ThrowIfUnderZero(result);
            return IntegerConverter.prune((ulong)result);
        }

        public unsafe void MoveDBNWindow(long delta)
        {
            // delta is pruned and passed on with no managed sign or range check.
            ExceptionIxsazo.ThrowException(NativeBridge.MoveDomainDBNWindow(GetNativeHandle(), IntegerConverter.prune(delta)));
        }

        public unsafe void InitializeDBNWindow()
        {
            ExceptionIxsazo.ThrowException(NativeBridge.InitializeDomainDBNWindow(GetNativeHandle()));
        }

        public unsafe void ComputeDBNPredictions(long numberOfTimePoints)
        {
            ExceptionIxsazo.ThrowException(NativeBridge.ComputeDomainDBNPredictions(GetNativeHandle(), IntegerConverter.prune(numberOfTimePoints)));
        }

        public unsafe void AddCases(DataSet dataSet, long start, long count)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(dataSet);
            // dataSet must be non-null. start and count are each pruned and passed with the data
            // set's handle.
            ExceptionIxsazo.ThrowException(NativeBridge.AddDomainCases(GetNativeHandle(), dataSet.GetNativeHandle(), IntegerConverter.prune(start), IntegerConverter.prune(count)));
        }

        public unsafe void AddCasesAllRows(DataSet dataSet)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(dataSet);
            // Adds every row: the row count is read from the data set, rejected if negative, and
            // used as the count from start 0. For example, a 250-row data set becomes
            // AddDomainCases(…, 0, 250), with the count cast to ulong rather than pruned.
            var result = NativeBridge.GetDataSetRows(dataSet.GetNativeHandle());
            ExceptionIxsazo.ThrowIfUnderZero(result);
            ExceptionIxsazo.ThrowException(NativeBridge.AddDomainCases(GetNativeHandle(), dataSet.GetNativeHandle(), 0, (ulong)result));
        }

        /// <summary>
        /// The node that AddCases fills from the column: the node named like the column, when it
        /// takes case data; otherwise null.
        /// </summary>
        public unsafe Node GetColumnNode(DataSet dataSet, long column)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(dataSet);
            return Node.FromNativeHandle(NativeBridge.GetModelColumnHandle(GetNativeHandle(), dataSet.GetNativeHandle(), IntegerConverter.prune(column)));
        }

        public unsafe void AdaptClassTablesUsingFractionalUpdate()
        {
            ExceptionIxsazo.ThrowException(NativeBridge.AdaptDomainClassTablesUsingFractionalUpdate(GetNativeHandle()));
        }

        public unsafe void AdaptClassTablesUsingOnlineEM(double alpha)
        {
            // alpha is passed unchanged, with no managed range check.
            ExceptionIxsazo.ThrowException(NativeBridge.AdaptDomainClassTablesUsingOnlineEM(GetNativeHandle(), alpha));
        }

        /// <summary>
        /// Only SUM and MAX have their own case in toC, and these numbers are never sent to native
        /// code, unlike the values of the two enums below, which are cast.
        /// </summary>
        public enum Equilibrium : int
        {
            H_EQUILIBRIUM_NONE = 10,
            H_EQUILIBRIUM_SUM = 11,
            H_EQUILIBRIUM_MAX = 12,
        }

        /// <summary>
        /// The numeric values are cast straight to EvidenceModeKind, so they must stay equal to the
        /// native option codes.
        /// </summary>
        public enum EvidenceMode : int
        {
            H_EVIDENCE_MODE_NORMAL = 20,
            H_EVIDENCE_MODE_FAST_RETRACTION = 21,
        }

        /// <summary>
        /// Each value is cast directly to TriangulationKind for the native triangulation calls, so
        /// the numbers must match the native codes.
        /// </summary>
        public enum TriangulationMethod : int
        {
            H_TM_CLIQUE_SIZE = 15,
            H_TM_CLIQUE_WEIGHT = 16,
            H_TM_FILL_IN_SIZE = 17,
            H_TM_FILL_IN_WEIGHT = 18,
            H_TM_TOTAL_WEIGHT = 19,
            H_TM_BEST_GREEDY = 20,
        }
    }
}
