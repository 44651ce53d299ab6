/*
 * Holds the parts of an X.509 distinguished name as a table from BouncyCastle OIDs to strings,
 * edited through six typed properties. A blank value removes a part, so only parts that are set
 * reach convert, which builds an X509Name, and ToString, which prints them in a fixed order.
 * Instances can also be copied from another instance or built from an existing X509Name.
 */
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.X509;
using System;
using System.Collections;
using System.Text;

namespace Common.crypto
{
    public class X509Parametor
    {
        public string Country
        {
            // Reading a part that was never set returns null, because a Hashtable indexer gives
            // null for a missing key.
            get { return (string)attrs[X509Name.C]; }
            set
            {
                // Null, empty or whitespace-only input deletes the part instead of storing it, so
                // an empty attribute never reaches the DN.
                if (String.IsNullOrWhiteSpace(value))
                {
                    attrs.Remove(X509Name.C);
                    return;
                }

                // The Contains branch replaces an existing value and the Add branch inserts a new
                // one; either way the table holds exactly one value per OID.
                if (attrs.Contains(X509Name.C))
                {
                    attrs[X509Name.C] = value;
                }
                else
                {
                    attrs.Add(X509Name.C, value);
                }
            }
        }
        /// <summary>
        /// This follows the same rules as Country, under the O OID.
        /// </summary>
        public string Organization
        {
            get { return (string)attrs[X509Name.O]; }
            set
            {
                if (String.IsNullOrWhiteSpace(value))
                {
                    attrs.Remove(X509Name.O);
                    return;
                }

                if (attrs.Contains(X509Name.O))
                {
                    attrs[X509Name.O] = value;
                }
                else
                {
                    attrs.Add(X509Name.O, value);
                }
            }
        }
        /// <summary>
        /// This follows the same rules as Country, under the OU OID.
        /// </summary>
        public string OrganizationUnit
        {
            get { return (string)attrs[X509Name.OU]; }
            set
            {
                if (String.IsNullOrWhiteSpace(value))
                {
                    attrs.Remove(X509Name.OU);
                    return;
                }

                if (attrs.Contains(X509Name.OU))
                {
                    attrs[X509Name.OU] = value;
                }
                else
                {
                    attrs.Add(X509Name.OU, value);
                }
            }
        }
        /// <summary>
        /// This follows the same rules as Country, under the L OID.
        /// </summary>
        public string Locality
        {
            get { return (string)attrs[X509Name.L]; }
            set
            {
                if (String.IsNullOrWhiteSpace(value))
                {
                    attrs.Remove(X509Name.L);
                    return;
                }

                if (attrs.Contains(X509Name.L))
                {
                    attrs[X509Name.L] = value;
                }
                else
                {
                    attrs.Add(X509Name.L, value);
                }
            }
        }
        public string State
        {
            // State is stored under the ST OID, but ToString labels it S.
            get { return (string)attrs[X509Name.ST]; }
            set
            {
                if (String.IsNullOrWhiteSpace(value))
                {
                    attrs.Remove(X509Name.ST);
                    return;
                }

                if (attrs.Contains(X509Name.ST))
                {
                    attrs[X509Name.ST] = value;
                }
                else
                {
                    attrs.Add(X509Name.ST, value);
                }
            }
        }
        /// <summary>
        /// This follows the same rules as Country, under the CN OID.
        /// </summary>
        public string CommonName
        {
            get { return (string)attrs[X509Name.CN]; }
            set
            {
                if (String.IsNullOrWhiteSpace(value))
                {
                    attrs.Remove(X509Name.CN);
                    return;
                }

                if (attrs.Contains(X509Name.CN))
                {
                    attrs[X509Name.CN] = value;
                }
                else
                {
                    attrs.Add(X509Name.CN, value);
                }
            }
        }

        /// <summary>
        /// The table is keyed by DerObjectIdentifier with string values, and every property,
        /// ToString and convert share it.
        /// </summary>
        private IDictionary attrs = new Hashtable();

        public X509Parametor() { }

        /// <summary>
        /// インスタンスをコピーして作る。
        /// </summary>
        /// <param name="param"></param>
        public X509Parametor(X509Parametor param) : this()
        {
            // A new table is made, so later edits to either instance do not affect the other; the
            // stored strings themselves are immutable.
            attrs = new Hashtable(param.attrs);
        }

        /// <summary>
        /// 引数nameから構築
        /// </summary>
        /// <param name="xname"></param>
        internal X509Parametor(X509Name xname) : this()
        {
            // Only the first value of each OID is kept; a DN that repeats an OID, such as two OU
            // entries, lists it twice and sets the same first value again.
            foreach (DerObjectIdentifier oid in xname.GetOidList())
            {
                String val = (String)xname.GetValueList(oid)[0];
                attrs[oid] = val;
            }
        }

        public override string ToString()
        {
            // For example, with CN=host and C=JP set, the checks below write [CN=host, C=JP,
            // followed by a trailing separator. Trimming that separator before the closing bracket
            // gives [CN=host, C=JP].
            StringBuilder sb = new StringBuilder("[");
            if (attrs.Contains(X509Name.CN))
            {
                sb.AppendFormat("CN={0}, ", attrs[X509Name.CN]);
            }
            if (attrs.Contains(X509Name.O))
            {
                sb.AppendFormat("O={0}, ", attrs[X509Name.O]);
            }
            if (attrs.Contains(X509Name.OU))
            {
                sb.AppendFormat("OU={0}, ", attrs[X509Name.OU]);
            }
            if (attrs.Contains(X509Name.L))
            {
                sb.AppendFormat("L={0}, ", attrs[X509Name.L]);
            }
            if (attrs.Contains(X509Name.ST))
            {
                sb.AppendFormat("S={0}, ", attrs[X509Name.ST]);
            }
            if (attrs.Contains(X509Name.C))
            {
                sb.AppendFormat("C={0}, ", attrs[X509Name.C]);
            }
            // Removes the final ", "; with no fields set there is none, and "[]" is returned.
            return (sb.Length > 1 ? sb.Remove(sb.Length - 2, 2) : sb).Append("]").ToString();
        }

        /// <summary>
        /// このインスタンスのデータからサブジェクトDNを作る。
        /// </summary>
        /// <returns></returns>
        internal X509Name convert()
        {
            // The OID order of the resulting DN follows the Hashtable's key enumeration, not the
            // order in which the properties were set. Each key's value is looked up in attrs.
            return new X509Name(new ArrayList(attrs.Keys), attrs);
        }
    }
}
