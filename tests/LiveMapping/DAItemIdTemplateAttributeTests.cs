using BriviNex.EasyOpc.DataAccess.LiveMapping;
using Xunit;

namespace BriviNex.EasyOpc.Tests.LiveMapping
{
	public class DAItemIdTemplateAttributeTests
	{
		[DAItemIdTemplate("Branch", "Branch.{ItemName}")]
		private sealed class Annotated { }

		[Fact]
		public void TemplatesAreReadFromTheAnnotatedType()
		{
			var attribute = (DAItemIdTemplateAttribute)typeof(Annotated).GetCustomAttributes(typeof(DAItemIdTemplateAttribute), false)[0];
			Assert.Equal("Branch", attribute.NodePathTemplateString);
			Assert.Equal("Branch.{ItemName}", attribute.ItemIdTemplateString);
		}
	}
}
