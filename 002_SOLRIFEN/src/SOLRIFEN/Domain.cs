using System;
using System.Runtime.InteropServices;

namespace SOLRIFEN
{
/// <summary>
/// A network model that can be triangulated, compiled and used for inference and learning.
/// </summary>
public class Domain : NetworkModel, System.ICloneable
{
  
  /// <summary>
  /// Options that may be used for specifying the kind of normalization to be used when
  /// propagating a network for probabilistic inference.
  /// </summary>
  /// <seealso cref="Propagate(Domain.Equilibrium, Domain.EvidenceMode)"/>
  /// <seealso cref="EquilibriumIs(Domain.Equilibrium)"/>
  public enum Equilibrium
  {
    /// <summary>
    /// The network is not probabilistically normalized.
    /// </summary>
    H_EQUILIBRIUM_NONE = 10,
    /// <summary>
    /// The network is normalized by sum-propagation.
    /// </summary>
    H_EQUILIBRIUM_SUM = 11,
    /// <summary>
    /// The network is normalized by max-propagation.
    /// </summary>
    H_EQUILIBRIUM_MAX = 12
  };
    
  /// <summary>
  /// Options that may be used for specifying the mode of findings for probabilistic
  /// inference.
  /// </summary>
  /// <seealso cref="Propagate(Domain.Equilibrium, Domain.EvidenceMode)"/>
  /// <seealso cref="EvidenceModeIs(Domain.EvidenceMode)"/>
  public enum EvidenceMode
  {
    /// <summary>
    /// The normal mode of entering evidence into a network.
    /// </summary>
    H_EVIDENCE_MODE_NORMAL = 20,
    /// <summary>
    /// The fast-retraction mode of entering evidence into a network.
    /// </summary>
    H_EVIDENCE_MODE_FAST_RETRACTION = 21
  };

  /// <summary>
  /// Methods available for triangulating a network.
  /// </summary>
  /// <remarks>
  /// <p>
  /// For most networks, one of the <see cref="TriangulationMethod.H_TM_BEST_GREEDY">H_TM_BEST_GREEDY</see>,
  /// <see cref="TriangulationMethod.H_TM_FILL_IN_SIZE">H_TM_FILL_IN_SIZE</see> or 
  /// <see cref="TriangulationMethod.H_TM_FILL_IN_WEIGHT">H_TM_FILL_IN_WEIGHT</see> method will work well
  /// and they may be used as a first choice. <em>Best greedy triangulation</em> is not even a single method,
  /// but it will run <em>triangulate</em> (on this <see cref="Domain"/>) with these three methods
  /// in succession and choose the triangulation that gives the smallest state space.
  /// </p>
  /// <p>
  /// The remaining methods should not be used under normal circumstances. They are only made
  /// available for reasons of research and debugging.
  /// </p>
  /// <p>
  /// One difference between the three above-mentioned methods is the amount of time needed to compute
  /// the triangulation. In terms of time, the
  /// <see cref="TriangulationMethod.H_TM_FILL_IN_SIZE">H_TM_FILL_IN_SIZE</see> and 
  /// <see cref="TriangulationMethod.H_TM_FILL_IN_WEIGHT">H_TM_FILL_IN_WEIGHT</see> are somewhat faster
  /// than <see cref="TriangulationMethod.H_TM_BEST_GREEDY">H_TM_BEST_GREEDY</see> - which, in turn, are
  /// faster then 
  /// <see cref="TriangulationMethod.H_TM_TOTAL_WEIGHT">H_TM_TOTAL_WEIGHT</see>. For networks
  /// with several hundred nodes or more, the difference is significant.
  /// </p>
  /// </remarks>
  /// <seealso cref="Compile(Domain.TriangulationMethod)"/>
  /// <seealso cref="Triangulate(Domain.TriangulationMethod)"/>
  /// <seealso cref="TriangulateDBNForBK"/>
  /// <seealso cref="TriangulateDBN"/>
  public enum TriangulationMethod
  {
    /// <summary>
    /// Values are cast straight to the native triangulation enum in Triangulate, TriangulateDBN and
    /// TriangulateDBNForBK, so the numbers here must match the native ones; renumbering breaks
    /// those casts silently.
    /// </summary>
    H_TM_CLIQUE_SIZE = 15,
    H_TM_CLIQUE_WEIGHT = 16,
    H_TM_FILL_IN_SIZE = 17,
    H_TM_FILL_IN_WEIGHT = 18,
    H_TM_TOTAL_WEIGHT = 19,
    H_TM_BEST_GREEDY = 20
  };

  /// <summary>
  /// Maps the public equilibrium onto the native enum. Any value other than SUM or MAX, including
  /// an out-of-range cast integer, becomes None rather than raising an error.
  /// </summary>
  internal static Interop.NativeTypes.Equilibrium toC(Domain.Equilibrium eq)
  {
    Interop.NativeTypes.Equilibrium retval;
    switch (eq)
      {
      case Equilibrium.H_EQUILIBRIUM_SUM:
        {
          retval = Interop.NativeTypes.Equilibrium.Sum;
          break;
        }
      case Equilibrium.H_EQUILIBRIUM_MAX:
        {
          retval = Interop.NativeTypes.Equilibrium.Max;
          break;
        }
      default:
        {
          retval = Interop.NativeTypes.Equilibrium.None;
          break;
        }
      }
    return retval;
  }

  /// <summary>
  /// Only NORMAL maps to Normal; every other value, including an undefined cast integer, selects
  /// fast retraction.
  /// </summary>
  internal static Interop.NativeTypes.EvidenceMode toC(Domain.EvidenceMode mode)
  {
    Interop.NativeTypes.EvidenceMode retval;
    if (mode == Domain.EvidenceMode.H_EVIDENCE_MODE_NORMAL)
      retval = Interop.NativeTypes.EvidenceMode.Normal;
    else retval = Interop.NativeTypes.EvidenceMode.FastRetraction;
    return retval;
  }

  /// <summary>
  /// Set to the node count of the last successful FindMAPConfigurations call; it stays zero until
  /// that call succeeds.
  /// </summary>
  private ulong numberOfMAPNodes = (ulong)0;

  public unsafe Domain()
  {
    // The native domain is created first; a null pointer raises before any handle exists, so a
    // failed construction registers nothing.
    void* domainPointer = NativeApi.DomainMethods.NewDomain();
    ExceptionIxsazo.ThrowIfNull(domainPointer);
    // The handle must be registered and stored as native user data so native callbacks can find
    // this managed object again; every constructor and Clone repeat these two steps in this order.
    handle = new Interop.Handle(this, domainPointer);
    NativeApi.DomainMethods.SetUserData(this.GetPointer(), Interop.HandleTable.Register(handle));
  }

  /// <summary>
  /// Returns a Domain belonging to the given class.
  /// </summary>
  /// <exception cref="ArgumentException">Cls is not alive.</exception> 
  public unsafe Domain(Class cls)
  {
    // Null and liveness are checked before the class pointer is read, because a dead class has no
    // valid native pointer to pass.
    ExceptionIxsazo.ThrowArgumentIsNull(cls);
    ExceptionIxsazo.ThrowArgumentNotAlive(!cls.IsAlive());
    void* domainPointer = NativeApi.DomainMethods.NewDomainFromClass(cls.GetPointer());
    ExceptionIxsazo.ThrowIfNull(domainPointer);
    handle = new Interop.Handle(this, domainPointer);
    NativeApi.DomainMethods.SetUserData(this.GetPointer(), Interop.HandleTable.Register(handle));
  }

  /// <summary>
  /// Returns a Domain belonging to the given class, using the given number of slices.
  /// </summary>
  /// <exception cref="ArgumentException">Cls is not alive.</exception> 
  public unsafe Domain(Class cls, ulong numberOfSlices)
  {
    ExceptionIxsazo.ThrowArgumentIsNull(cls);
    ExceptionIxsazo.ThrowArgumentNotAlive(!cls.IsAlive());
    // The slice count is passed through without being checked here; range checks are left to the
    // native call.
    void* domainPointer = NativeApi.DomainMethods.NewDomainFromClassWithSlices(cls.GetPointer(), numberOfSlices);
    ExceptionIxsazo.ThrowIfNull(domainPointer);
    handle = new Interop.Handle(this, domainPointer);
    NativeApi.DomainMethods.SetUserData(this.GetPointer(), Interop.HandleTable.Register(handle));
  }

  /// <summary>
  /// Returns a <see cref="Domain"/> parsed from a compiled .hkb file.
  /// </summary>
  /// <param name="hkbFileName">Name of the file to be parsed.</param>
  /// <param name="password">The password to be used during decryption</param>
  public unsafe Domain(string hkbFileName, string password)
  {
    // Only the file name is required; a null password is passed on as is, which is how the
    // one-argument overload loads files that have no password.
    ExceptionIxsazo.ThrowArgumentIsNull(hkbFileName == null);
    void* domainPointer = NativeApi.DomainMethods.LoadDomain(hkbFileName, password);
    ExceptionIxsazo.ThrowIfNull(domainPointer);
    handle = new Interop.Handle(this, domainPointer);
    NativeApi.DomainMethods.SetUserData(this.GetPointer(), Interop.HandleTable.Register(handle));
  }

  /// <summary>
  /// Returns a <see cref="Domain"/> parsed from a compiled .hkb file.
  /// </summary>
  /// <param name="hkbFileName">Name of the file to be parsed.</param>
  public Domain(string hkbFileName) : this(hkbFileName, null) {}

  /// <summary>
  /// Return a <see cref="Domain"/> corresponding to the given file or string.
  /// </summary>
  /// <param name="netStringOrFileName">
  /// Name of file to be parsed - or alternatively - net description to be parsed.
  /// </param>
  /// <param name="parseListener">Object <see cref="ParseListener.Error">defining</see> parse error handling.</param>
  public unsafe Domain(string netStringOrFileName, ParseListener parseListener)
  {
    ExceptionIxsazo.ThrowArgumentIsNull(netStringOrFileName);
    ExceptionIxsazo.ThrowArgumentIsNull(parseListener);
    // The callback adapter is built just before parsing so parse errors are sent to the given
    // listener.
    void* domainPointer;
    {  Interop.ParseErrorCallback parseErrorCallback = ParseListenerAdapter.GetParseErrorCallback(parseListener); domainPointer = NativeApi.DomainMethods.ParseDomain(netStringOrFileName, parseErrorCallback); };
    ExceptionIxsazo.ThrowIfNull(domainPointer);
    handle = new Interop.Handle(this, domainPointer);
    { int userData = Interop.HandleTable.Register(handle); NativeApi.DomainMethods.SetUserData(this.GetPointer(), userData); };
  }

  public override unsafe void Delete()
  {
    // Deletion goes through the native call alone; the registered handle is not removed here.
    ExceptionIxsazo.ThrowException(NativeApi.DomainMethods.Delete(this.GetPointer()));
  }

  /// <summary>
  /// Performs adaptation on this <see cref="Domain"/>.
  /// </summary>
  /// <exception cref="ExceptionIxsazo">If an error occurs.</exception>
  public unsafe void Adapt()
  {
    ExceptionIxsazo.ThrowException(NativeApi.DomainMethods.Adapt(this.GetPointer()));
  }

  /// <summary>
  /// Approximates this <see cref="Domain"/> using the given epsilon.
  /// </summary>
  /// <param name="epsilon">Epsilon value of the approximation.</param>
  /// <returns>The value computed by the approximation.</returns>
  public unsafe double Approximate(double epsilon)
  {
    double retval = NativeApi.DomainMethods.Approximate(this.GetPointer(), epsilon);
    // A negative result marks a native failure, so it raises instead of being returned.
    ExceptionIxsazo.ThrowIfUnderZero(retval);
    return retval;
  }

  /// <summary>
  /// Determines whether continuous evidence on this <see cref="Domain"/> has been propagated.
  /// </summary>
  public unsafe bool CgEvidenceIsPropagated()
  {
    bool retval = ExceptionIxsazo.CheckBoolean(NativeApi.DomainMethods.CgEvidenceIsPropagated(this.GetPointer()));
    return retval;
  }

  /// <summary>
  /// MemberwiseClone copies managed fields, numberOfMAPNodes included, but would share the handle;
  /// a fresh native clone and its own registered handle replace it so the two objects never share
  /// native state.
  /// </summary>
  public unsafe object Clone()
  {
    Domain domain = (Domain) this.MemberwiseClone();
    void* domainPointer = NativeApi.DomainMethods.Clone(this.GetPointer());
    ExceptionIxsazo.ThrowIfNull(domainPointer);
    domain.handle = new Interop.Handle(domain, domainPointer);
    NativeApi.DomainMethods.SetUserData(domain.GetPointer(), Interop.HandleTable.Register(domain.handle));
    return domain;
  }

  /// <summary>
  /// Compiles this <see cref="Domain"/>.
  /// </summary>
  /// <exception cref="ExceptionIxsazo">If an error occurs.</exception>
  /// <seealso cref="Domain.Triangulate(Domain.TriangulationMethod)"/>
  /// <seealso cref="Domain.Compile(Domain.TriangulationMethod)"/>
  /// <seealso cref="Domain.IsTriangulated"/>
  /// <seealso cref="Domain.IsCompiled"/>
  /// <seealso cref="Uncompile"/>
  public unsafe void Compile()
  {
    ExceptionIxsazo.ThrowException(NativeApi.DomainMethods.Compile(this.GetPointer()));
  }

  /// <summary>
  /// Triangulate this <see cref="Domain"/> using the given method.
  /// </summary>
  /// <param name="method">Triangulation method to apply.</param>
  /// <exception cref="Exception">If an error occurs.</exception>
  public unsafe void Triangulate(Domain.TriangulationMethod method)
  {
    ExceptionIxsazo.ThrowException(NativeApi.DomainMethods.Triangulate(this.GetPointer(), (Interop.NativeTypes.TriangulationMethod)method));
  }

  /// <summary>
  /// Triangulates this <see cref="Domain"/> based on the given elimination order.
  /// </summary>
  /// <param name="order">List of nodes in the domain forming an elimination order.</param>
  /// <exception cref="Exception">If an error occurs.</exception>
  public unsafe void Triangulate(NodeList order)
  {
    ExceptionIxsazo.ThrowException(NativeApi.DomainMethods.TriangulateWithOrder(this.GetPointer(), order.GetHandles()));
  }

  /// <summary>
  /// Equivalent to successively applying the <see cref="Triangulate(Domain.TriangulationMethod)">Triangulate</see>-
  /// and <see cref="Compile"/>-methods, however, if an exception
  /// is thrown during the compile phase, <see cref="Uncompile"/> is automatically called.
  /// </summary>
  /// <param name="method">Triangulation method to apply.</param>
  /// <seealso cref="Compile"/>
  /// <seealso cref="Triangulate(Domain.TriangulationMethod)"/>
  public void Compile(Domain.TriangulationMethod method)
  {
    // Triangulation sits outside the try: if it fails, Uncompile is not called and the exception
    // passes up unchanged.
    Triangulate(method);
    try
      {
        Compile();
      }
    catch (ExceptionIxsazo exception)
      {
        // A failed compile is rolled back before the exception is rethrown, so the caller never
        // sees a half-compiled domain. Rethrowing with "throw exception" resets the stack trace to
        // this line.
        Uncompile();
        throw exception;
      }
  }

  /// <summary>
  /// Triangulates this <see cref="Domain"/> using <see cref="Domain.TriangulationMethod.H_TM_BEST_GREEDY"/>.
  /// </summary>
  public void Triangulate()
  {
    Triangulate(TriangulationMethod.H_TM_BEST_GREEDY);
  }

  /// <summary>
  /// Compresses this compiled <see cref="Domain"/>.
  /// </summary>
  public unsafe double Compress()
  {
    double retval = NativeApi.DomainMethods.Compress(this.GetPointer());
    ExceptionIxsazo.ThrowIfUnderZero(retval);
    return retval;
  }

  /// <summary>
  /// Enter the case with the given index into the <see cref="Domain"/>.
  /// </summary>
  /// <param name="caseIndex">Index of the case to enter.</param>
  /// <exception cref="Exception">If an error occurs.</exception>
  public unsafe void EnterCase(ulong caseIndex)
  {
    // The 64-bit index is narrowed by SizeConverter.prune before the native call; the same rule
    // applies to every ulong argument below.
    ExceptionIxsazo.ThrowException(NativeApi.DomainMethods.EnterCase(this.GetPointer(), SizeConverter.prune(caseIndex)));
  }

  /// <summary>
  /// Returns <code>true</code> if this <see cref="Domain"/> is normalized as specified.
  /// </summary>
  /// <seealso cref="Equilibrium"/>
  public unsafe bool EquilibriumIs(Domain.Equilibrium equilibrium)
  {
    bool retval = ExceptionIxsazo.CheckBoolean(NativeApi.DomainMethods.EquilibriumIs(this.GetPointer(), Domain.toC(equilibrium)));
    return retval;
  }

  public unsafe bool EvidenceIsPropagated()
  {
    bool retval = ExceptionIxsazo.CheckBoolean(NativeApi.DomainMethods.EvidenceIsPropagated(this.GetPointer()));
    return retval;
  }

  /// <summary>
  /// Determines whether or not this domain has the given evidence mode.
  /// </summary>
  /// <exception cref="Exception">If an error occurs.</exception>
  public unsafe bool EvidenceModeIs(Domain.EvidenceMode evidenceMode)
  {
    bool retval = ExceptionIxsazo.CheckBoolean(NativeApi.DomainMethods.EvidenceModeIs(this.GetPointer(), Domain.toC(evidenceMode)));
    return retval;
  }

  public unsafe bool EvidenceToPropagate()
  {
    bool retval = ExceptionIxsazo.CheckBoolean(NativeApi.DomainMethods.EvidenceToPropagate(this.GetPointer()));
    return retval;
  }

  /// <summary>
  /// Returns the Akaike Information Criterion score.
  /// </summary>
  public unsafe double GetAIC()
  {
    double retval;
    double value = NativeApi.DomainMethods.GetAIC(this.GetPointer());
    // Callers must not read the value until the pending native error has been checked, because any
    // double, negative ones included, can be valid here; the other score getters follow the same
    // pattern.
    ExceptionIxsazo.ThrowException();
    retval = value;
    return retval;
  }

  /// <summary>
  /// Returns the Bayesian Information Criterion score.
  /// </summary>
  public unsafe double GetBIC()
  {
    double retval;
    double value = NativeApi.DomainMethods.GetBIC(this.GetPointer());
    ExceptionIxsazo.ThrowException();
    retval = value;
    return retval;
  }

  /// <summary>
  /// Get the approximation constant.
  /// </summary>
  /// <exception cref="ExceptionIxsazo">If an error occurs.</exception>
  public unsafe double GetApproximationConstant()
  {
    double retval;
    double value = NativeApi.DomainMethods.GetApproximationConstant(this.GetPointer());
    ExceptionIxsazo.ThrowException();
    retval = value;
    return retval;
  }

  /// <summary>
  /// Get the count of the given case.
  /// </summary>
  /// <param name="caseIndex">The index of the case.</param>
  public unsafe float GetCaseCount(ulong caseIndex)
  {
    float retval = NativeApi.DomainMethods.GetCaseCount(this.GetPointer(), SizeConverter.prune(caseIndex));
    // A negative count marks a failure; zero is a valid count and is returned.
    ExceptionIxsazo.ThrowIfUnderZero(retval);
    return retval;
  }

  public unsafe ulong GetConcurrencyLevel()
  {
    // The native call returns a signed value where negative means error. It is checked before the
    // cast to ulong so an error code never turns into a huge positive count.
    long retval = NativeApi.DomainMethods.GetConcurrencyLevel(this.GetPointer());
    ExceptionIxsazo.ThrowIfUnderZero(retval);
    return SizeConverter.prune((ulong)retval);
  }

  /// <summary>
  /// Calculate the conflict among the findings currently entered in this
  /// <see cref="Domain"/>.
  /// </summary>
  public unsafe double GetConflict()
  {
    double retval = NativeApi.DomainMethods.GetConflict(this.GetPointer());
    ExceptionIxsazo.ThrowIfUnderZero(retval);
    return retval;
  }

  /// <summary>
  /// Computes <em>the set of nodes d-connected to <code>source</code> given <code>hard</code> and
  /// <code>soft</code> as background</em>.
  /// </summary>
  /// <exception cref="Exception">Error occured during execution</exception>
  /// <exception cref="ArgumentException"><code>source</code>, <code>hard</code> or <code>soft</code> 
  /// is null.</exception>
  /// <seealso cref="GetDSeparatedNodes(NodeList, NodeList, NodeList)"/>
  public unsafe NodeList GetDConnectedNodes(NodeList source, NodeList hard, NodeList soft)
  {
    // One combined check covers all three lists, so the exception does not say which argument was
    // null.
    ExceptionIxsazo.ThrowArgumentIsNull(source == null || hard == null || soft == null);
    NodeList retval = new NodeList(NativeApi.DomainMethods.GetDConnectedNodes(this.GetPointer(), source.GetHandles(), hard.GetHandles(), soft.GetHandles()));
    return retval;
  }

  /// <summary>
  /// Computes <em>the set of nodes d-connected to <code>source</code> given <code>hard</code> as
  /// background</em>.
  /// </summary>
  /// <exception cref="Exception">Error occured during execution</exception>
  /// <exception cref="ArgumentException"><code>source</code> or <code>hard</code> is null.</exception>
  /// <seealso cref="GetDSeparatedNodes(NodeList, NodeList)"/>
  public unsafe NodeList GetDConnectedNodes(NodeList source, NodeList hard)
  {
    ExceptionIxsazo.ThrowArgumentIsNull(source == null || hard == null);
    NodeList retval;
    // The two-list form passes an empty soft list, so the result equals the three-list call with
    // no soft evidence.
    System.Collections.Generic.List<Interop.Handle> emptyList = new System.Collections.Generic.List<Interop.Handle>();
    retval = new NodeList(NativeApi.DomainMethods.GetDConnectedNodes(this.GetPointer(), source.GetHandles(), hard.GetHandles(), emptyList));
    return retval;
  }

  /// <summary>
  /// Computes <em>the set of nodes d-separated from <code>source</code> given <code>hard</code> and
  /// <code>soft</code> as background</em>.
  /// </summary>
  /// <exception cref="Exception">Error occured during execution</exception>
  /// <exception cref="ArgumentException"><code>source</code>, <code>hard</code> or <code>soft</code> 
  /// is null.</exception>
  /// <seealso cref="GetDConnectedNodes(NodeList, NodeList, NodeList)"/>
  public unsafe NodeList GetDSeparatedNodes(NodeList source, NodeList hard, NodeList soft)
  {
    ExceptionIxsazo.ThrowArgumentIsNull(source == null || hard == null || soft == null);
    NodeList retval = new NodeList(NativeApi.DomainMethods.GetDSeparatedNodes(this.GetPointer(), source.GetHandles(), hard.GetHandles(), soft.GetHandles()));
    return retval;
  }

  /// <summary>
  /// Computes <em>the set of nodes d-separated from <code>source</code> given <code>hard</code> as
  /// background</em>.
  /// </summary>
  /// <exception cref="Exception">Error occured during execution</exception>
  /// <exception cref="ArgumentException"><code>source</code> or <code>hard</code> is null.</exception>
  /// <seealso cref="GetDConnectedNodes(NodeList, NodeList)"/>
  public unsafe NodeList GetDSeparatedNodes(NodeList source, NodeList hard)
  {
    ExceptionIxsazo.ThrowArgumentIsNull(source == null || hard == null);
    NodeList retval;
    System.Collections.Generic.List<Interop.Handle> emptyList = new System.Collections.Generic.List<Interop.Handle>();
    retval = new NodeList(NativeApi.DomainMethods.GetDSeparatedNodes(this.GetPointer(), source.GetHandles(), hard.GetHandles(), emptyList));
    return retval;
  }

  public unsafe NodeList GetEliminationOrder()
  {
    NodeList retval = new NodeList(NativeApi.DomainMethods.GetEliminationOrder(this.GetPointer()));
    return retval;
  }

  public unsafe ulong GetGrainSize()
  {
    long retval = NativeApi.DomainMethods.GetGrainSize(this.GetPointer());
    ExceptionIxsazo.ThrowIfUnderZero(retval);
    return SizeConverter.prune((ulong)retval);
  }

  /// <summary>
  /// Provides access to the junction trees of the <see cref="Domain">Domain</see>. 
  /// </summary>
  /// <returns>A <see cref="JunctionTreeList">List</see> of <see cref="JunctionTree">JunctionTrees</see>
  /// representing the junction trees of this <see cref="Domain"/>.</returns>
  public unsafe JunctionTreeList GetJunctionTrees()
  {
    JunctionTreeList retval;
    void* junctionTreesPointer = NativeApi.DomainMethods.GetJunctionTrees(this.GetPointer());
    retval = new JunctionTreeList(junctionTreesPointer);
    return retval;
  }

  /// <summary>
  /// Get the log-likelihood of the present case set.
  /// </summary>
  public unsafe double GetLogLikelihood()
  {
    double retval;
    double value = NativeApi.DomainMethods.GetLogLikelihood(this.GetPointer());
    ExceptionIxsazo.ThrowException();
    retval = value;
    return retval;
  }

  /// <summary>
  /// Get the log-likelihood stop tolerance.
  /// </summary>
  /// <exception cref="Exception">Error occured during execution</exception>
  public unsafe double GetLogLikelihoodTolerance()
  {
    double retval;
    double value = NativeApi.DomainMethods.GetLogLikelihoodTolerance(this.GetPointer());
    ExceptionIxsazo.ThrowException();
    retval = value;
    return retval;
  }

  /// <summary>
  /// Get the log-normalization constant.
  /// </summary>
  /// <exception cref="Exception">Error occured during execution</exception>
  public unsafe double GetLogNormalizationConstant()
  {
    double retval;
    double value = NativeApi.DomainMethods.GetLogNormalizationConstant(this.GetPointer());
    ExceptionIxsazo.ThrowException();
    retval = value;
    return retval;
  }

  /// <summary>
  /// Returns the marginal on the given set of nodes.
  /// </summary>
  public unsafe Table GetMarginal(NodeList nodes)
  {
    ExceptionIxsazo.ThrowArgumentIsNull(nodes);
    Table retval = Table.FromPointer(NativeApi.DomainMethods.GetMarginal(this.GetPointer(), nodes.GetHandles()));
    return retval;
  }

  /// <summary>
  /// Get the maximum number of EM iterations.
  /// </summary>
  /// <exception cref="Exception">Error occured during execution</exception>
  public unsafe ulong GetMaxNumberOfEMIterations()
  {
    long retval = NativeApi.DomainMethods.GetMaxNumberOfEMIterations(this.GetPointer());
    ExceptionIxsazo.ThrowIfUnderZero(retval);
    return SizeConverter.prune((ulong)retval);
  }

  public unsafe ulong GetMaxNumberOfSeparators()
  {
    long retval = NativeApi.DomainMethods.GetMaxNumberOfSeparators(this.GetPointer());
    ExceptionIxsazo.ThrowIfUnderZero(retval);
    return SizeConverter.prune((ulong)retval);
  }

  /// <summary>
  /// Returns a deviate drawn from the normal distribution with the given mean and variance.
  /// </summary>
  /// <param name="mean">Mean of the normal distribution.</param>
  /// <param name="variance">Variance of the normal distribution.</param>
  /// <returns> A normal deviate with the given mean and variance.
  /// </returns>
  public unsafe double GetNormalDeviate(double mean, double variance)
  {
    double retval = NativeApi.DomainMethods.GetNormalDeviate(this.GetPointer(), mean, variance);
    // A negative result raises even though a normal deviate with a negative mean may legitimately
    // be below zero.
    ExceptionIxsazo.ThrowIfUnderZero(retval);
    return retval;
  }

  /// <summary>
  /// Get the normalization constant.
  /// </summary>
  public unsafe double GetNormalizationConstant()
  {
    double retval = NativeApi.DomainMethods.GetNormalizationConstant(this.GetPointer());
    ExceptionIxsazo.ThrowIfUnderZero(retval);
    return retval;
  }

  /// <summary>
  /// Get the number of cases of this <see cref="Domain"/>.
  /// </summary>
  /// <exception cref="Exception">Error occured during execution</exception>
  /// <seealso cref="EnterCase">EnterCase</seealso>
  public unsafe ulong GetNumberOfCases()
  {
    long retval = NativeApi.DomainMethods.GetNumberOfCases(this.GetPointer());
    ExceptionIxsazo.ThrowIfUnderZero(retval);
    return SizeConverter.prune((ulong)retval);
  }

  /// <summary>
  /// Get the significance level.
  /// </summary>
  public unsafe double GetSignificanceLevel()
  {
    double retval = NativeApi.DomainMethods.GetSignificanceLevel(this.GetPointer());
    ExceptionIxsazo.ThrowIfUnderZero(retval);
    return retval;
  }

  /// <summary>
  /// Specifies an intial triangulation in terms of an elimination order.
  /// </summary>
  public unsafe void SetInitialTriangulation(NodeList order)
  {
    ExceptionIxsazo.ThrowException(NativeApi.DomainMethods.SetInitialTriangulation(this.GetPointer(), order.GetHandles()));
  }

  /// <summary>
  /// Sets the maximum separator size.
  /// </summary>
  /// <exception cref="ExceptionUsage">If the size is negative.</exception>
  /// <seealso cref="GetMaxSeparatorSize"/>
  public unsafe void SetMaxSeparatorSize(ulong size)
  {
    // A ulong is always at least zero, so this check can never fail; the exception is never thrown
    // for any input.
    bool valid = size >= 0;
    if (!valid)
      {
        throw new ExceptionUsage("Maximum separator size must be nonnegative");
      }
    ExceptionIxsazo.ThrowException(NativeApi.DomainMethods.SetMaxSeparatorSize(this.GetPointer(), SizeConverter.prune(size)));
  }

  public unsafe ulong GetMaxSeparatorSize()
  {
    long retval = NativeApi.DomainMethods.GetMaxSeparatorSize(this.GetPointer());
    ExceptionIxsazo.ThrowIfUnderZero(retval);
    return SizeConverter.prune((ulong)retval);
  }

  /// <summary>
  /// Returns a uniformly distributed (0,1) deviate.
  /// </summary>
  public unsafe double GetUniformDeviate()
  {
    double retval = NativeApi.DomainMethods.GetUniformDeviate(this.GetPointer());
    // The uniform deviate lies in (0,1), so the below-zero test only catches native error values.
    ExceptionIxsazo.ThrowIfUnderZero(retval);
    return retval;
  }

  /// <summary>
  /// Initializes this <see cref="Domain"/>.
  /// </summary>
  /// <exception cref="Exception">Error occured during execution</exception>
  public unsafe void Initialize()
  {
    ExceptionIxsazo.ThrowException(NativeApi.DomainMethods.Initialize(this.GetPointer()));
  }

  /// <summary>
  /// Determines whether this <see cref="Domain"/> is compiled or not.
  /// </summary>
  public unsafe bool IsCompiled()
  {
    bool retval = ExceptionIxsazo.CheckBoolean(NativeApi.DomainMethods.IsCompiled(this.GetPointer()));
    return retval;
  }

  /// <summary>
  /// Determines whether this <see cref="Domain"/> is compressed or not.
  /// </summary>
  public unsafe bool IsCompressed()
  {
    bool retval = ExceptionIxsazo.CheckBoolean(NativeApi.DomainMethods.IsCompressed(this.GetPointer()));
    return retval;
  }

  /// <summary>
  /// Learn class tables.
  /// </summary>
  public unsafe void LearnClassTables()
  {
    ExceptionIxsazo.ThrowException(NativeApi.DomainMethods.LearnClassTables(this.GetPointer()));
  }

  /// <summary>
  /// Perform structural learning.
  /// </summary>
  /// <exception cref="Exception">If an error occurs.</exception>
  public unsafe void LearnStructure()
  {
    ExceptionIxsazo.ThrowException(NativeApi.DomainMethods.LearnStructure(this.GetPointer()));
  }

  /// <summary>
  /// Learn network structure in the form of a tree.
  /// </summary>
  /// <exception cref="Exception">If an error occurs.</exception>
  public unsafe void LearnTreeStructure(Node root, Node target)
  {
    ExceptionIxsazo.ThrowException(NativeApi.DomainMethods.LearnTreeStructure(this.GetPointer(), Node.ToPointer(root), Node.ToPointer(target)));
  }

  /// <exception cref="Exception">If an error occurs.</exception>
  public unsafe void LearnTreeStructure(Node root)
  {
    // A null target is passed through; the parameterless overload below passes null for both root
    // and target.
    ExceptionIxsazo.ThrowException(NativeApi.DomainMethods.LearnTreeStructure(this.GetPointer(), Node.ToPointer(root), null));
  }

  /// <exception cref="Exception">If an error occurs.</exception>
  public unsafe void LearnTreeStructure()
  {
    ExceptionIxsazo.ThrowException(NativeApi.DomainMethods.LearnTreeStructure(this.GetPointer(), null, null));
  }

  /// <summary>
  /// Learn structure of a Hidden Naive Bayes (HNB) network.
  /// </summary>
  /// <exception cref="Exception">If an error occurs.</exception>
  public unsafe void LearnHNBStructure(Node target)
  {
    ExceptionIxsazo.ThrowException(NativeApi.DomainMethods.LearnHNBStructure(this.GetPointer(), Node.ToPointer(target)));
  }

  /// <summary>
  /// Perform fine-tuning of the tables in a target NB/HNB network.
  /// </summary>
  /// <exception cref="Exception">If an error occurs.</exception>
  public unsafe void FineTuneNBTables(Node target)
  {
    ExceptionIxsazo.ThrowException(NativeApi.DomainMethods.FineTuneNBTables(this.GetPointer(), Node.ToPointer(target)));
  }

  /// <summary>
  /// Set the learning rate used in NB tables fine-tuning.
  /// </summary>
  public unsafe void SetNBFineTuneLearningRate(double learningRate)
  {
    ExceptionIxsazo.ThrowException(NativeApi.DomainMethods.SetNBFineTuneLearningRate(this.GetPointer(), learningRate));
  }

  /// <summary>
  /// Get the learning rate which has been previously set.
  /// </summary>
  public unsafe double GetNBFineTuneLearningRate()
  {
    double retval = NativeApi.DomainMethods.GetNBFineTuneLearningRate(this.GetPointer());
    ExceptionIxsazo.ThrowIfUnderZero(retval);
    return retval;
  }

  /// <summary>
  /// Set the maximum number of iterations used in NB tables fine-tuning.
  /// </summary>
  /// <exception cref="ExceptionUsage">If <code>limit</code> is zero.</exception>
  public unsafe void SetNBFineTuneIterationsLimit(ulong limit)
  {
    // Zero is refused here before any native call; every positive value is passed on.
    bool valid = limit != 0;
    if (!valid)
      {
        throw new ExceptionUsage("NB fine-tune iterations-limit must be positive");
      }
    ExceptionIxsazo.ThrowException(NativeApi.DomainMethods.SetNBFineTuneIterationsLimit(this.GetPointer(), SizeConverter.prune(limit)));
  }

  /// <summary>
  /// Get the iterations limit which has been previously set.
  /// </summary>
  public unsafe ulong GetNBFineTuneIterationsLimit()
  {
    long retval = NativeApi.DomainMethods.GetNBFineTuneIterationsLimit(this.GetPointer());
    ExceptionIxsazo.ThrowIfUnderZero(retval);
    return SizeConverter.prune((ulong)retval);
  }

  /// <summary>
  /// Learn the tables of this <see cref="Domain"/>.
  /// </summary>
  public unsafe void LearnTables()
  {
    ExceptionIxsazo.ThrowException(NativeApi.DomainMethods.LearnTables(this.GetPointer()));
  }

  public unsafe void SetEMConcurrencyLevel(ulong level)
  {
    ExceptionIxsazo.ThrowException(NativeApi.DomainMethods.SetEMConcurrencyLevel(this.GetPointer(), SizeConverter.prune(level)));
  }

  public unsafe ulong GetEMConcurrencyLevel()
  {
    long retval = NativeApi.DomainMethods.GetEMConcurrencyLevel(this.GetPointer());
    ExceptionIxsazo.ThrowIfUnderZero(retval);
    return SizeConverter.prune((ulong)retval);
  }

  unsafe bool LikelihoodIsPropagated()
  {
    bool retval = ExceptionIxsazo.CheckBoolean(NativeApi.DomainMethods.LikelihoodIsPropagated(this.GetPointer()));
    return retval;
  }

  /// <summary>
  /// Creates a new case in the case data base.
  /// </summary>
  /// <returns>The index of the new case.</returns>
  /// <exception cref="Exception">If an error occurs.</exception>
  public unsafe ulong NewCase()
  {
    long retval = NativeApi.DomainMethods.NewCase(this.GetPointer());
    ExceptionIxsazo.ThrowIfUnderZero(retval);
    return SizeConverter.prune((ulong)retval);
  }

  /// <summary>
  /// Read a case from the specified file.
  /// </summary>
  /// <exception cref="Exception">If an error occurs.</exception>
  public unsafe void ParseCase(string fileName, ParseListener parseListener)
  {
    ExceptionIxsazo.ThrowArgumentIsNull(fileName);
    ExceptionIxsazo.ThrowArgumentIsNull(parseListener);
    {
      // The adapter sends parse errors to the listener while the case file is read; the cases
      // overload below does the same.
      Interop.ParseErrorCallback parseErrorCallback = ParseListenerAdapter.GetParseErrorCallback(parseListener);
      ExceptionIxsazo.ThrowException(NativeApi.DomainMethods.ParseCase(this.GetPointer(), fileName, parseErrorCallback));
    };
  }

  /// <summary>
  /// Read cases from the specified file.
  /// </summary>
  /// <exception cref="Exception">If an error occurs.</exception>
  public unsafe void ParseCases(string fileName, ParseListener parseListener)
  {
    ExceptionIxsazo.ThrowArgumentIsNull(fileName);
    ExceptionIxsazo.ThrowArgumentIsNull(parseListener);
    {
      Interop.ParseErrorCallback parseErrorCallback = ParseListenerAdapter.GetParseErrorCallback(parseListener);
      ExceptionIxsazo.ThrowException(NativeApi.DomainMethods.ParseCases(this.GetPointer(), fileName, parseErrorCallback));
    };
  }

  /// <summary>
  /// Propagates the evidence entered in this <see cref="Domain"/>.
  /// </summary>
  /// <param name="equilibrium">Equilibrium to establish (<see cref="Equilibrium"/>).</param>
  /// <param name="evidenceMode">Mode of evidence (<see cref="EvidenceMode"/>).</param>
  /// <exception cref="Exception">If an error occurs.</exception>
  public unsafe void Propagate(Domain.Equilibrium equilibrium, Domain.EvidenceMode evidenceMode)
  {
    ExceptionIxsazo.ThrowException(NativeApi.DomainMethods.Propagate(this.GetPointer(), Domain.toC(equilibrium), Domain.toC(evidenceMode)));
  }

  /// <summary>
  /// Resets the inference engine of this <see cref="Domain"/>.
  /// </summary>
  /// <seealso cref="Approximate">Approximate</seealso>
  /// <seealso cref="Compile">Compile</seealso>
  public unsafe void ResetInferenceEngine()
  {
    ExceptionIxsazo.ThrowException(NativeApi.DomainMethods.ResetInferenceEngine(this.GetPointer()));
  }

  /// <summary>
  /// Retract all findings entered in this <see cref="Domain"/>.
  /// </summary>
  public unsafe void RetractFindings()
  {
    ExceptionIxsazo.ThrowException(NativeApi.DomainMethods.RetractFindings(this.GetPointer()));
  }

  /// <summary>
  /// Saves a compiled <see cref="Domain"/> to a Knowledge Base (.hkb) file.
  /// </summary>
  /// <exception cref="Exception">If an error occurs.</exception>
  public unsafe void SaveAsKB(string fileName)
  {
    ExceptionIxsazo.ThrowArgumentIsNull(fileName);
    // Without a password the file is saved with an empty password and the flag set to false, so it
    // is not encrypted.
    ExceptionIxsazo.ThrowException(NativeApi.DomainMethods.SaveAsKB(this.GetPointer(), fileName, "", false));
  }

  public unsafe void SaveAsKB(string fileName, string password)
  {
    // Both file name and password must be non-null; the flag true asks for the saved file to be
    // encrypted.
    ExceptionIxsazo.ThrowArgumentIsNull(fileName == null || password == null);
    ExceptionIxsazo.ThrowException(NativeApi.DomainMethods.SaveAsKB(this.GetPointer(), fileName, password, true));
  }

  /// <summary>
  /// Saves the current case to disk.
  /// </summary>
  /// <exception cref="Exception">If an error occurs.</exception>
  public unsafe void SaveCase(string fileName)
  {
    ExceptionIxsazo.ThrowArgumentIsNull(fileName);
    ExceptionIxsazo.ThrowException(NativeApi.DomainMethods.SaveCase(this.GetPointer(), fileName));
  }

  /// <summary>
  /// Stores a compiled <see cref="Domain"/> in memory
  /// </summary>
  /// <exception cref="Exception">If an error occurs.</exception>
  public unsafe void SaveToMemory()
  {
    ExceptionIxsazo.ThrowException(NativeApi.DomainMethods.SaveToMemory(this.GetPointer()));
  }

  /// <summary>
  /// Set a new random seed.
  /// </summary>
  /// <exception cref="Exception">If an error occurs.</exception>
  public unsafe void SeedRandom(uint seed)
  {
    ExceptionIxsazo.ThrowException(NativeApi.DomainMethods.SeedRandom(this.GetPointer(), seed));
  }

  /// <summary>
  /// Set the count of the given case.
  /// </summary>
  /// <param name="caseIndex">The index of the case.</param>
  /// <exception cref="Exception">If an error occurs.</exception>
  public unsafe void SetCaseCount(ulong caseIndex, float caseCount)
  {
    ExceptionIxsazo.ThrowException(NativeApi.DomainMethods.SetCaseCount(this.GetPointer(), SizeConverter.prune(caseIndex), caseCount));
  }

  public unsafe void SetConcurrencyLevel(ulong level)
  {
    ExceptionIxsazo.ThrowException(NativeApi.DomainMethods.SetConcurrencyLevel(this.GetPointer(), SizeConverter.prune(level)));
  }

  public unsafe void SetGrainSize(ulong size)
  {
    ExceptionIxsazo.ThrowException(NativeApi.DomainMethods.SetGrainSize(this.GetPointer(), SizeConverter.prune(size)));
  }

  /// <summary>
  /// Set the log-likelihood stop tolerance.
  /// </summary>
  /// <exception cref="Exception">If an error occurs.</exception>
  public unsafe void SetLogLikelihoodTolerance(double tolerance)
  {
    ExceptionIxsazo.ThrowException(NativeApi.DomainMethods.SetLogLikelihoodTolerance(this.GetPointer(), tolerance));
  }

  /// <summary>
  /// Set the maximum number of EM iterations.
  /// </summary>
  /// <exception cref="Exception">If an error occurs.</exception>
  public unsafe void SetMaxNumberOfEMIterations(ulong count)
  {
    ExceptionIxsazo.ThrowException(NativeApi.DomainMethods.SetMaxNumberOfEMIterations(this.GetPointer(), SizeConverter.prune(count)));
  }

  /// <exception cref="Exception">If an error occurs.</exception>
  public unsafe void SetMaxNumberOfSeparators(ulong count)
  {
    ExceptionIxsazo.ThrowException(NativeApi.DomainMethods.SetMaxNumberOfSeparators(this.GetPointer(), SizeConverter.prune(count)));
  }

  /// <summary>
  /// Set the number of cases of this <see cref="Domain"/>.
  /// </summary>
  /// <exception cref="Exception">If an error occurs.</exception>
  /// <seealso cref="EnterCase">EnterCase</seealso>
  public unsafe void SetNumberOfCases(ulong count)
  {
    ExceptionIxsazo.ThrowException(NativeApi.DomainMethods.SetNumberOfCases(this.GetPointer(), SizeConverter.prune(count)));
  }

  /// <summary>
  /// Set the significance level.
  /// </summary>
  /// <exception cref="Exception">If an error occurs.</exception>
  public unsafe void SetSignificanceLevel(double probability)
  {
    ExceptionIxsazo.ThrowException(NativeApi.DomainMethods.SetSignificanceLevel(this.GetPointer(), probability));
  }

  /// <summary>
  /// Performs stochastic simulation on this <see cref="Domain"/>.
  /// </summary>
  /// <exception cref="Exception">If an error occurs.</exception>
  public unsafe void Simulate()
  {
    ExceptionIxsazo.ThrowException(NativeApi.DomainMethods.Simulate(this.GetPointer()));
  }

  public unsafe bool TablesToPropagate()
  {
    bool retval = ExceptionIxsazo.CheckBoolean(NativeApi.DomainMethods.TablesToPropagate(this.GetPointer()));
    return retval;
  }

  /// <summary>
  /// Reverses the effect of a successful call to <see cref="Domain.Compile"/>.
  /// </summary>
  /// <exception cref="Exception">If an error occurs.</exception>
  /// <seealso cref="Domain.Triangulate(Domain.TriangulationMethod)"/>
  /// <seealso cref="Domain.Compile(Domain.TriangulationMethod)"/>
  /// <seealso cref="Domain.IsTriangulated"/>
  /// <seealso cref="Domain.Compile"/>
  /// <seealso cref="Domain.IsCompiled"/>
  public unsafe void Uncompile()
  {
    ExceptionIxsazo.ThrowException(NativeApi.DomainMethods.Uncompile(this.GetPointer()));
  }

  /// <summary>
  /// Determines whether this <see cref="Domain"/> is triangulated or not.
  /// </summary>
  /// <seealso cref="TriangulateDBN(Domain.TriangulationMethod)"/>
  /// <seealso cref="TriangulateDBNForBK"/>
  public unsafe bool IsTriangulated()
  {
    bool retval = ExceptionIxsazo.CheckBoolean(NativeApi.DomainMethods.IsTriangulated(this.GetPointer()));
    return retval;
  }

  /// <summary>
  /// Determines whether this DBN is triangulated or not for the purpose of
  /// Boyen-Koller compilation.
  /// </summary>
  /// <seealso cref="TriangulateDBNForBK"/>
  public unsafe bool IsTriangulatedForBK()
  {
    bool retval = ExceptionIxsazo.CheckBoolean(NativeApi.DomainMethods.IsTriangulatedForBK(this.GetPointer()));
    return retval;
  }

  public unsafe NodeList GetSensitivitySet()
  {
    NodeList retval = new NodeList(NativeApi.DomainMethods.GetSensitivitySet(this.GetPointer()));
    return retval;
  }

  public unsafe NodeList GetSensitivitySet(ulong output)
  {
    NodeList retval = new NodeList(NativeApi.DomainMethods.GetSensitivitySetByOutput(this.GetPointer(), SizeConverter.prune(output)));
    return retval;
  }

  public unsafe float GetExpectedUtility()
  {
    float retval;
    float value = NativeApi.DomainMethods.GetExpectedUtility(this.GetPointer());
    // As with the double scores, the pending native error is checked after reading, because a
    // negative utility is a valid result.
    ExceptionIxsazo.ThrowException();
    retval = value;
    return retval;
  }

  public unsafe void UpdatePolicies()
  {
    ExceptionIxsazo.ThrowException(NativeApi.DomainMethods.UpdatePolicies(this.GetPointer()));
  }

  public unsafe void FindMAPConfigurations(NodeList nodes, double minProbability)
  {
    ExceptionIxsazo.ThrowArgumentIsNull(nodes);
    // The MAP node count is recorded only after the native search succeeds; a failure leaves the
    // earlier value in place.
    ExceptionIxsazo.ThrowException(NativeApi.DomainMethods.FindMAPConfigurations(this.GetPointer(), nodes.GetHandles(), minProbability));
    numberOfMAPNodes = (ulong)nodes.Count;
  }

  public unsafe ulong GetNumberOfMAPConfigurations()
  {
    long retval = NativeApi.DomainMethods.GetNumberOfMAPConfigurations(this.GetPointer());
    ExceptionIxsazo.ThrowIfUnderZero(retval);
    return SizeConverter.prune((ulong)retval);
  }

  public unsafe double GetProbabilityOfMAPConfiguration(ulong index)
  {
    double retval = NativeApi.DomainMethods.GetProbabilityOfMAPConfiguration(this.GetPointer(), SizeConverter.prune(index));
    ExceptionIxsazo.ThrowIfUnderZero(retval);
    return retval;
  }

  public unsafe ulong GetNumberOfExplanations()
  {
    long retval = NativeApi.DomainMethods.GetNumberOfExplanations(this.GetPointer());
    ExceptionIxsazo.ThrowIfUnderZero(retval);
    return SizeConverter.prune((ulong)retval);
  }

  public unsafe NodeList GetExplanation(ulong rank)
  {
    NodeList retval = new NodeList(NativeApi.DomainMethods.GetExplanation(this.GetPointer(), SizeConverter.prune(rank)));
    return retval;
  }
  
    public unsafe float GetExplanationScore(ulong index)
    {
        float retval = NativeApi.DomainMethods.GetExplanationScore(this.GetPointer(), SizeConverter.prune(index));
        // A negative score marks a native failure.
        ExceptionIxsazo.ThrowIfUnderZero(retval);
        return retval;
    }

    public unsafe void TriangulateDBN(Domain.TriangulationMethod method)
    {
        ExceptionIxsazo.ThrowException(NativeApi.DomainMethods.TriangulateDBN(this.GetPointer(), (Interop.NativeTypes.TriangulationMethod)method));
    }

    public unsafe void TriangulateDBNForBK(Domain.TriangulationMethod method)
    {
        ExceptionIxsazo.ThrowException(NativeApi.DomainMethods.TriangulateDBNForBK(this.GetPointer(), (Interop.NativeTypes.TriangulationMethod)method));
    }

    public unsafe ulong GetDBNWindowOffset()
    {
        long retval = NativeApi.DomainMethods.GetDBNWindowOffset(this.GetPointer());
        ExceptionIxsazo.ThrowIfUnderZero(retval);
        return SizeConverter.prune((ulong)retval);
    }

    public unsafe void MoveDBNWindow(ulong delta)
    {
        ExceptionIxsazo.ThrowException(NativeApi.DomainMethods.MoveDBNWindow(this.GetPointer(), SizeConverter.prune(delta)));
    }

    /// <summary>
    /// Initialize the window of a DBN.
    /// </summary>
    public unsafe void InitializeDBNWindow()
    {
        ExceptionIxsazo.ThrowException(NativeApi.DomainMethods.InitializeDBNWindow(this.GetPointer()));
    }

    public unsafe void ComputeDBNPredictions(ulong numberOfTimePoints)
    {
        ExceptionIxsazo.ThrowException(NativeApi.DomainMethods.ComputeDBNPredictions(this.GetPointer(), SizeConverter.prune(numberOfTimePoints)));
    }

    public unsafe void AddCases(DataSet dataSet, ulong start, ulong count)
    {
        ExceptionIxsazo.ThrowArgumentIsNull(dataSet);
        ExceptionIxsazo.ThrowException(NativeApi.DomainMethods.AddCases(this.GetPointer(), dataSet.GetPointer(), SizeConverter.prune(start), SizeConverter.prune(count)));
    }

    public unsafe void AddCases(DataSet dataSet)
    {
        ExceptionIxsazo.ThrowArgumentIsNull(dataSet);
        {
            // The row count is read from the data set and checked before use, so a negative error
            // value is never cast to a huge ulong count.
            long retval = NativeApi.DomainMethods.GetNumberOfDataSetRows(dataSet.GetPointer());
            ExceptionIxsazo.ThrowIfUnderZero(retval);
            // Adds every row, starting from row zero; an empty data set gives a count of zero.
            ExceptionIxsazo.ThrowException(NativeApi.DomainMethods.AddCases(this.GetPointer(), dataSet.GetPointer(), (ulong)0, (ulong)retval));
        }
    }

    public unsafe void AdaptClassTablesUsingFractionalUpdate()
    {
        ExceptionIxsazo.ThrowException(NativeApi.DomainMethods.AdaptClassTablesUsingFractionalUpdate(this.GetPointer()));
    }

    public unsafe void AdaptClassTablesUsingOnlineEM(double alpha)
    {
        ExceptionIxsazo.ThrowException(NativeApi.DomainMethods.AdaptClassTablesUsingOnlineEM(this.GetPointer(), alpha));
    }

}
}
