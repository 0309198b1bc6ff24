using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

namespace TalveTor.Tests
{
    public class StringResourceTests
    {
        /// <summary>
        /// FindResource throws on a missing key and a DynamicResource shows nothing, so every IDS_
        /// key that the code and the views name must stand in the string dictionary.
        /// </summary>
        [Fact]
        public void EveryTextKeyOfTheProgramIsInTheStringDictionary()
        {
            DirectoryInfo root = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(root.FullName, "src", "Resources", "SiRStrings.xaml")))
                root = root.Parent;
            string src = Path.Combine(root.FullName, "src");

            XNamespace xaml = "http://schemas.microsoft.com/winfx/2006/xaml";
            var defined = XDocument.Load(Path.Combine(src, "Resources", "SiRStrings.xaml")).Root.Elements()
                                   .Select(e => (string)e.Attribute(xaml + "Key"));
            var used = Directory.GetFiles(src, "*.*", SearchOption.AllDirectories)
                                .Where(f => f.EndsWith(".cs") || f.EndsWith(".xaml"))
                                .SelectMany(f => Regex.Matches(File.ReadAllText(f), @"(?:""|Resource )(IDS_\w+)").Cast<Match>())
                                .Select(m => m.Groups[1].Value);

            Assert.Empty(used.Except(defined));
        }
    }
}
