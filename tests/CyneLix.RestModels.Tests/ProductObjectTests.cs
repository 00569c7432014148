/*
 * Checks how product object types and object groups make new policy objects: which types are
 * offered, how occurrence limits adding and removing, and which numbers and links a fresh template
 * carries. It also fixes the mapping from a field's datatype text to WSDatatype. Each test reads
 * its product from an unbound response.
 */
using System;
using System.Linq;
using CyneLix.RestModels.Models;

namespace CyneLix.RestModels.Tests
{
    public class ProductObjectTests
    {
        [Fact]
        public void ObjectTemplatesFollowOccurrenceAndDependencies()
        {
            var product = TestData.Response(bind: false).product;
            var car = product.objecttypes[0];
            var trailer = product.objecttypes[1];

            // At first only the car type is offered. Once a car exists, the trailer type is
            // offered too.
            Assert.Equal(new[] { car }, product.AvailableObjectGroups);
            Assert.Equal(Occurrences.OnlyOne, car.Occurrence);
            Assert.True(car.CanBeAdded);
            var newCar = car.GetNewPolicyObjectTemplate();
            // A new car carries termgroup 301, version 1 and object type 1, and links back to its
            // type.
            Assert.Equal((301, 1, 1), (newCar.termgroupno, newCar.termgroupversion, newCar.objecttypeno));
            Assert.Same(car, newCar.ProductObjectType);
            Assert.False(car.CanBeAdded);
            Assert.False(car.CanBeRemoved);
            // A second car for a one-only type throws a plain Exception; Assert.Throws needs that
            // exact type.
            Assert.Throws<Exception>(() => car.GetNewPolicyObjectTemplate());

            Assert.Equal(new[] { car, trailer }, product.AvailableObjectGroups);
            Assert.Equal(Occurrences.Many, trailer.Occurrence);
            // With no trailers it cannot be removed. After two it can be both added and removed.
            Assert.False(trailer.CanBeRemoved);
            trailer.GetNewPolicyObjectTemplate();
            trailer.GetNewPolicyObjectTemplate();
            Assert.True(trailer.CanBeAdded && trailer.CanBeRemoved);

            // An unrecognised occurrence text maps to None, which blocks adding and makes template
            // creation throw.
            var none = new Objecttype { occurrence = "x", selectiontype = "V" };
            Assert.Equal(Occurrences.None, none.Occurrence);
            Assert.False(none.CanBeAdded);
            Assert.Throws<Exception>(() => none.GetNewPolicyObjectTemplate());
        }

        [Fact]
        public void ObjectGroupTemplateStartsWithTheFirstCoverGroup()
        {
            var group = TestData.Response(bind: false).product.objectgroups[0];
            var policyObject = group.GetNewPolicyObjectTemplate();

            // A group template takes its numbers from the group and starts COVERGROUPNO at "1",
            // the first cover group.
            Assert.Equal((1, 301, 1), (policyObject.objectgroupno, policyObject.termgroupno, policyObject.objecttypeno));
            Assert.Equal("1", policyObject.GetField("COVERGROUPNO").value);
            Assert.Same(group, policyObject.ProductObject);
            // The link runs both ways: the object points at its group and the group points at its
            // object.
            Assert.Same(policyObject, group.PolicyObject);
            // An empty Objectgroup cannot make a template and throws InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => new Objectgroup().GetNewPolicyObjectTemplate());
        }

        [Theory]
        [InlineData("Logical", WSDatatype.Logical)]
        [InlineData("boolean", WSDatatype.Logical)]
        [InlineData("CHARACTER", WSDatatype.Character)]
        [InlineData("string", WSDatatype.Character)]
        [InlineData("datetime", WSDatatype.Character)]
        [InlineData("integer", WSDatatype.Integer)]
        [InlineData("number", WSDatatype.Integer)]
        [InlineData("decimal", WSDatatype.Decimal)]
        [InlineData("date", WSDatatype.Date)]
        [InlineData("blob", WSDatatype.None)]
        public void FieldDataTypeIsReadFromItsName(string datatype, WSDatatype expected)
        {
            Assert.Equal(expected, new ProductField { datatype = datatype }.Data_type);
        }
    }
}
