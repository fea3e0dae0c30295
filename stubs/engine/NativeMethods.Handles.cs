// Engine stand-in: error codes, registry keys and user-data slots.
namespace BayesNet.Interop
{
    internal static unsafe partial class NativeMethods
    {
        private static readonly string[][] errorTexts =
        {
            new[] { "OK", "no error" },
            new[] { "usage", "the operation was called in a way it does not allow" },
            new[] { "io", "a file could not be read or written" },
            new[] { "memory", "out of memory" },
            new[] { "cg-limids-not-supported", "decisions with continuous nodes are not supported" },
            new[] { "twice", "the name is already in use" },
            new[] { "invalid-name", "the name is not a valid name" },
            new[] { "cyclic-network", "the edge would make the network cyclic" },
            new[] { "cyclic-functional-dependency", "the functional definitions form a cycle" },
            new[] { "functional-dependency", "the functional definitions have no unique solution" },
            new[] { "size-too-large", "a table would be too large" },
            new[] { "fast-retraction", "the evidence was incorporated by a CG propagation" },
            new[] { "rounding", "a rounding error occurred" },
            new[] { "bad-kb-password", "the knowledge base password is wrong" },
            new[] { "bad-kb-version", "the knowledge base has an unknown version" },
            new[] { "unclassified", "an error without its own code" },
            new[] { "bad-kb-format", "the knowledge base is malformed" },
            new[] { "not-compiled", "the network is not compiled" },
            new[] { "invalid-probability-potential", "a table holds invalid probabilities" },
            new[] { "chain-graph", "the network is a chain graph" },
            new[] { "enumeration", "the structure cannot be handled" },
            new[] { "no-equilibrium", "no equilibrium could be reached" },
            new[] { "low-density", "the evidence has too low a density" },
            new[] { "zero-variance", "a variance is zero or negative" },
            new[] { "inconsistency-or-underflow", "the evidence is impossible, or an underflow occurred" },
            new[] { "overflow", "a value overflowed" },
            new[] { "cg-evidence-incorporated", "CG evidence is incorporated and cannot be retracted" },
            new[] { "normalization", "a table could not be normalized" },
            new[] { "compressed", "the network is compressed" },
            new[] { "table-too-large", "a table exceeds the maximum size" },
            new[] { "invalid-evidence", "the evidence is invalid" },
            new[] { "case-state-too-large", "a case state is out of range" },
            new[] { "no-value", "no value is available" },
            new[] { "parse", "the text could not be parsed" },
            new[] { "invalid-expression", "the expression is invalid" },
            new[] { "syntax", "the expression has a syntax error" },
            new[] { "division-by-zero", "division by zero" },
            new[] { "inappropriate-arguments", "the arguments do not fit the operation" },
            new[] { "computation-failed", "the computation failed" },
            new[] { "insufficient-state-range", "the states do not cover the range" },
            new[] { "invalid-state-values", "the state values are invalid" },
            new[] { "cyclic-instance-hierarchy", "the classes instantiate each other in a cycle" },
            new[] { "illegal-binding", "the binding is illegal" },
            new[] { "locale", "the locale could not be set" },
            new[] { "invalid-license", "the licence is invalid" },
            new[] { "expired-license", "the licence has expired" },
            new[] { "demo", "the operation is not available in demo mode" },
            new[] { "error", "an error occurred" },
        };

        public static NativeErrorCode GetErrorCode()
        {
            return pending;
        }

        public static sbyte* GetErrorName(NativeErrorCode token)
        {
            return ErrorText(token, 0);
        }

        public static sbyte* GetErrorDescription(NativeErrorCode token)
        {
            return ErrorText(token, 1);
        }

        private static sbyte* ErrorText(NativeErrorCode token, int part)
        {
            if ((int)token < 0 || (int)token >= errorTexts.Length)
            {
                Fail(NativeErrorCode.Usage);
                return null;
            }
            return Intern(errorTexts[(int)token][part]);
        }

        public static NativeErrorCode SetDomainUserData(NativeRecord2112* domain, void* other)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return pending;
            }
            network.UserData = other;
            return Ok();
        }

        public static NativeErrorCode SetClassCollectionUserData(NativeRecord48A* group, void* other)
        {
            ClassCollectionObj collection = Find<ClassCollectionObj>(group);
            if (collection == null)
            {
                return pending;
            }
            collection.UserData = other;
            return Ok();
        }

        public static void* GetDomainUserData(NativeRecord2112* domain)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return null;
            }
            Ok();
            return network.UserData;
        }

        public static void* GetClassCollectionUserData(NativeRecord48A* group)
        {
            ClassCollectionObj collection = Find<ClassCollectionObj>(group);
            if (collection == null)
            {
                return null;
            }
            Ok();
            return collection.UserData;
        }

        /// <summary>
        /// A class's slot is the one a domain's user data is kept in (SetDomainUserData).
        /// </summary>
        public static void* GetTableFirstChild(NativeBlock2112* table)
        {
            Network c = FindClass(table);
            if (c == null)
            {
                return null;
            }
            Ok();
            return c.UserData;
        }

        public static NativeErrorCode FindTableChild(NativeBlock2112* table, void* other)
        {
            Network c = FindClass(table);
            if (c == null)
            {
                return pending;
            }
            c.UserData = other;
            return Ok();
        }

        // Registry keys: every engine object carries one slot, -1 until its wrapper registers.

        private static void SetKey(void* block, int index)
        {
            EngineObject state = Find<EngineObject>(block);
            if (state != null)
            {
                state.Key = index;
                Ok();
            }
        }

        private static int GetKey(void* block)
        {
            EngineObject state = Find<EngineObject>(block);
            if (state == null)
            {
                return -1;
            }
            Ok();
            return state.Key;
        }

        public static void SetDomainKey(NativeRecord2112* dom, int index)
        {
            SetKey(dom, index);
        }

        public static int GetDomainKey(NativeRecord2112* dom)
        {
            return GetKey(dom);
        }

        public static void SetClassCollectionKey(NativeRecord48A* group, int index)
        {
            SetKey(group, index);
        }

        public static int GetClassCollectionKey(NativeRecord48A* group)
        {
            return GetKey(group);
        }

        public static void SetNodeKey(NativeRecord576* node, int index)
        {
            SetKey(node, index);
        }

        public static int GetNodeKey(NativeRecord576* node)
        {
            return GetKey(node);
        }

        public static void SetJunctionTreeKey(NativeRecord232* dom, int index)
        {
            SetKey(dom, index);
        }

        public static int GetJunctionTreeKey(NativeRecord232* dom)
        {
            return GetKey(dom);
        }

        public static void SetTableKey(NativeBlock128* table, int index)
        {
            SetKey(table, index);
        }

        public static int GetTableKey(NativeBlock128* table)
        {
            return GetKey(table);
        }

        public static void SetCliqueKey(NativeBlock120* clique, int index)
        {
            SetKey(clique, index);
        }

        public static int GetCliqueKey(NativeBlock120* clique)
        {
            return GetKey(clique);
        }

        public static void SetModelKey(NativeRecord64* cluster, int index)
        {
            SetKey(cluster, index);
        }

        public static int GetModelKey(NativeRecord64* cluster)
        {
            return GetKey(cluster);
        }

        public static void SetDataSetKey(NativeBlock80* ds, int index)
        {
            SetKey(ds, index);
        }

        public static int GetDataSetCount(NativeBlock80* ds)
        {
            return GetKey(ds);
        }
    }
}
