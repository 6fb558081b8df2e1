/*
 * Maps region names to region codes and back, and type names to type values, using a region tree
 * of up to three levels given as ComboTreeNode lists. Both constructors flatten that tree once
 * through ParseSource into a name-to-code map, a code-to-name map and a nested name map. The
 * public Parse methods only read those maps afterwards. A plain name is looked up in the flat map,
 * while a name containing Separator is walked level by level through the nested map.
 */
using System.Collections.Generic;

using JALRITIA.DORVITEC.Controls;

namespace JALRITIA.DORVITEC.Manage.Member
{
    public class BlackRosterImport
    {
        /// <summary>
        /// 解析地区分隔符，如|-|等
        /// </summary>
        public char Separator { get; set; }

        /// <summary>
        /// ParseSource fills these maps from inside the constructor, so they must be created by
        /// these initializers first. Here Text maps to Name, and "" marks a name seen more than
        /// once.
        /// </summary>
        private Dictionary<string, string> AllRegions = new Dictionary<string, string>();
        /// <summary>
        /// Reverse map from code (Name) to display text across all three levels.
        /// </summary>
        private Dictionary<string, string> AllRegionCodes = new Dictionary<string, string>();
        /// <summary>
        /// Key:Name
        /// </summary>
        private Dictionary<string, Region> LinkRegions { get; set; }

        /// <summary>
        /// Key:Name
        /// </summary>
        private Dictionary<string, string> Types { get; set; }

        /// <summary>
        /// Uses '-' as the separator. A null or empty source leaves LinkRegions null, and every
        /// separated lookup then returns "".
        /// </summary>
        public BlackRosterImport(List<ComboTreeNode> source, Dictionary<string, string> types)
        {
            LinkRegions = ParseSource(source);
            Types = types;
            Separator = '-';
        }

        /// <summary>
        /// Same as the other constructor, but takes the separator used to split region paths.
        /// </summary>
        public BlackRosterImport(List<ComboTreeNode> source, Dictionary<string, string> types, char separator)
        {
            LinkRegions = ParseSource(source);
            Types = types;
            Separator = separator;
        }

        /// <summary>
        /// Reads three levels only, so nodes below a district are ignored. Returns null rather than
        /// an empty dictionary when source is null or empty.
        /// </summary>
        private Dictionary<string, Region> ParseSource(List<ComboTreeNode> source)
        {
            Dictionary<string, Region> dic = null;
            if (source != null && source.Count > 0)
            {
                dic = new Dictionary<string, Region>();
                foreach (ComboTreeNode ctnP in source)
                {
                    // A name already seen at any level, including a city or district of an earlier
                    // province, is blanked like any other repeated name. Add
                    // throws if two top-level nodes share a name or any two nodes share a code.
                    if (AllRegions.ContainsKey(ctnP.Text))
                    {
                        AllRegions[ctnP.Text] = "";
                    }
                    else
                    {
                        AllRegions.Add(ctnP.Text, ctnP.Name);
                    }
                    AllRegionCodes.Add(ctnP.Name, ctnP.Text);
                    Region pR = new Region();
                    pR.Name = ctnP.Name;
                    ComboTreeNodeCollection cNodes = ctnP.Nodes;
                    if (cNodes != null && cNodes.Count > 0)
                    {
                        Dictionary<string, Region> subDic = new Dictionary<string, Region>();
                        foreach (ComboTreeNode ctnC in cNodes)
                        {

                            AllRegionCodes.Add(ctnC.Name, ctnC.Text);
                            if (AllRegions.ContainsKey(ctnC.Text))
                            {
                                AllRegions[ctnC.Text] = "";
                            }
                            else
                            {
                                AllRegions.Add(ctnC.Text, ctnC.Name);
                            }
                            Region cR = new Region();
                            cR.Name = ctnC.Name;
                            ComboTreeNodeCollection cNodes2 = ctnC.Nodes;
                            if (cNodes2 != null && cNodes2.Count > 0)
                            {
                                Dictionary<string, Region> subDic2 = new Dictionary<string, Region>();
                                foreach (ComboTreeNode ctnC2 in cNodes2)
                                {
                                    AllRegionCodes.Add(ctnC2.Name, ctnC2.Text);
                                    if (AllRegions.ContainsKey(ctnC2.Text))
                                    {
                                        AllRegions[ctnC2.Text] = "";
                                    }
                                    else
                                    {
                                        AllRegions.Add(ctnC2.Text, ctnC2.Name);
                                    }
                                    // Districts get no Child, which marks them as leaves for
                                    // GetRegionCode. A repeated district text under the same city
                                    // makes Add throw.
                                    subDic2.Add(ctnC2.Text, new Region() { Name = ctnC2.Name });
                                }
                                cR.Child = subDic2;
                            }
                            subDic.Add(ctnC.Text, cR);
                        }
                        pR.Child = subDic;
                    }
                    dic.Add(ctnP.Text, pR);
                }
            }
            return dic;
        }

        private class Region
        {
            public string Name { get; set; }
            public Dictionary<string, Region> Child { get; set; }
        }

        /// <summary>
        /// Descends one level per segment and returns the code of the first leaf reached. Example:
        /// with A(1) &gt; B(11) &gt; C(111), A-B-C gives 111. A-B gives "" because B still has
        /// children and the segments run out. A-B-C-X also gives 111, since segments after a leaf
        /// are ignored.
        /// </summary>
        private string GetRegionCode(int index, int len, string[] targets, Dictionary<string, Region> source)
        {
            if (index < len)
            {
                string cur = targets[index];
                Region r;
                if (source != null && source.TryGetValue(cur, out r) && r != null)
                {
                    // A province or city with no child nodes counts as a leaf here, so its own
                    // code is returned.
                    if (r.Child == null)
                    {
                        return r.Name;
                    }
                    else
                    {
                        return GetRegionCode(index + 1, len, targets, r.Child);
                    }
                }
            }
            return "";
        }

        public string ParseRegionCode(string regionName)
        {
            if (string.IsNullOrEmpty(regionName)) { return ""; }

            string rName;
            // Without the separator the name matches at any level, leaf or not. A name blanked as
            // a duplicate yields "" and can only be resolved in its separated form.
            if (regionName.IndexOf(Separator) == -1)
            {
                rName = AllRegions.ContainsKey(regionName) ? AllRegions[regionName] : "";
                if (!string.IsNullOrEmpty(rName))
                {
                    return rName;
                }
                else
                {
                    return "";
                }
            }
            else
            {
                // Segments are matched exactly, so extra spaces around a segment make it miss.
                string[] arr = regionName.Split(Separator);
                int len = arr.Length;
                return GetRegionCode(0, len, arr, LinkRegions);
            }
        }

        public string ParseRegionName(string regionCode)
        {
            if (string.IsNullOrEmpty(regionCode)) { return ""; }
            // An unknown code gives "", the same as an empty input.
            string name = AllRegionCodes.ContainsKey(regionCode) ? AllRegionCodes[regionCode] : "";
            if (!string.IsNullOrEmpty(name))
            {
                return name;
            }
            else
            {
                return "";
            }
        }

        public string ParseType(string name)
        {
            if (string.IsNullOrEmpty(name)) { return ""; }
            // Types is keyed by display name. An unknown name gives "", as does a name mapped to
            // an empty value.
            string tName = Types.ContainsKey(name) ? Types[name] : "";
            if (!string.IsNullOrEmpty(tName))
            {
                return tName;
            }
            else
            {
                return "";
            }
        }
    }
}
