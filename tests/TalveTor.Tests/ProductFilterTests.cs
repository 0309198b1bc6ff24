/*
 * Drives the program's internal product manager by reflection, on dongles read from a file holding
 * one container, and checks how product names are renamed, numbered and sorted. Filter makes a
 * fresh manager on each call with the given filter and config-reading flags, then runs one named
 * method on the dongle.
 */
using System;
using System.Linq;
using DALRONORDongle;
using Xunit;

namespace TalveTor.Tests
{
    public class ProductFilterTests
    {
        /// <summary>
        /// Internal, so reached by reflection, as Internal.Call says.
        /// </summary>
        private static readonly Type ProductManager = typeof(SiCDongleDetectionManager).Assembly.GetType("TalveTor.ProductFilter.ProductManager");

        private static void Filter(bool isFilterEnabled, bool readProducts, string method, SiCASDongle dongle)
        {
            object manager = ProductManager.GetMethod("CreateInstance").Invoke(null, new object[] { isFilterEnabled, readProducts });
            // GetMethod with no binding flags finds only public methods, so the named methods must
            // be public on the internal type.
            ProductManager.GetMethod(method).Invoke(manager, new object[] { dongle });
        }

        private static SiCASDongle DongleWith(params string[] products)
        {
            Containers.Write("<Container Serial='3-1' FirmCode='10101' Firmware='4.1'>" +
                             string.Concat(products.Select(p => p == null ? "<Product/>" : "<Product Text='" + p + "'/>")) + "</Container>");
            return SiCASDongle.FindContainers().Single();
        }

        private static string[] Names(SiCASDongle dongle)
        {
            return dongle.FirmCodeItems.Products.Select(p => p.Text).ToArray();
        }

        [Fact]
        public void BuiltInTableRenamesAndRaisesAuthorizedProducts()
        {
            SiCASDongle dongle = DongleWith("Viewer", "SBL 2", "Model", "inLab Stack 4.0");

            Filter(true, false, "UpdateProductNames", dongle);

            // Countered entries keep their suffix; unmatched ones are numbered in list order.
            Assert.Equal(new[] { "SBL 2", "Brain CAM MC XL", "License 1", "License 2" }, Names(dongle));
        }

        [Fact]
        public void ConfigSectionIsReadWhenAsked()
        {
            SiCASDongle dongle = DongleWith("inLab Stack 4.0", "Viewer");

            Filter(true, true, "UpdateProductNames", dongle);

            // With the config read, the first product is renamed to Viewer Pro and only the other
            // one is numbered.
            Assert.Equal(new[] { "Viewer Pro", "License 1" }, Names(dongle));
        }

        [Fact]
        public void WithTheFilterOffEveryProductIsNumbered()
        {
            SiCASDongle dongle = DongleWith("inLab Stack 4.0", "Viewer");

            Filter(false, true, "UpdateProductNames", dongle);

            // Nothing is renamed: both products are numbered in list order.
            Assert.Equal(new[] { "License 1", "License 2" }, Names(dongle));
        }

        [Fact]
        public void SortingPutsProductsWithoutTextFirst()
        {
            SiCASDongle dongle = DongleWith("b", null, "a");

            Filter(true, false, "SortProductNames", dongle);

            // A product without text sorts ahead of all named ones, which follow in alphabetical
            // order.
            Assert.Equal(new[] { null, "a", "b" }, Names(dongle));
        }
    }
}
