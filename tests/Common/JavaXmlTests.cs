/*
 * Parses a java.beans.XMLDecoder document holding a HashMap with a string entry and an ArrayList
 * of objects. The entries are then mapped onto a C# class by property name.
 */
using Common;
using Xunit;

namespace Tests.Common
{
    public class JavaXmlTests
    {
        public class Item
        {
            public string Name { get; set; }
            public string Size { get; set; }
        }

        /// <summary>
        /// The second item sets a property that Item does not have, and the conversion must get
        /// past it without failing.
        /// </summary>
        const string Xml = @"<?xml version='1.0' encoding='UTF-8'?>
<java version='1.6.0' class='java.beans.XMLDecoder'>
 <object class='java.util.HashMap'>
  <void method='put'><string>Name</string><string>top</string></void>
  <void method='put'>
   <string>items</string>
   <object class='java.util.ArrayList'>
    <void method='add'><object class='x.Item'>
     <void property='Name'><string>a</string></void>
     <void property='Size'><string>10</string></void>
    </object></void>
    <void method='add'><object class='x.Item'>
     <void property='Name'><string>b</string></void>
     <void property='Unknown'><string>?</string></void>
    </object></void>
   </object>
  </void>
 </object>
</java>";

        [Fact]
        public void ReadsHashMapAndArrayList()
        {
            var xml = new JavaXML(Xml);
            var root = xml.getRootDict();
            Assert.Equal("top", root["Name"].InnerText);

            var items = xml.convToList<Item>(root["items"]);
            Assert.Equal(2, items.Count);
            Assert.Equal("a", items[0].Name);
            Assert.Equal("10", items[0].Size);
            Assert.Equal("b", items[1].Name);

            // Converting the root map fills Name from its 'Name' key. The 'items' key has no
            // matching property.
            var top = xml.convTo<Item>(root);
            Assert.Equal("top", top.Name);
        }
    }
}
