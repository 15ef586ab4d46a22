using System;

namespace Brarovo.Data
{
    /// <summary>
    /// A named object of the back office, known by its Id.
    /// </summary>
    public abstract class Entity
    {
        public Guid Id { get; } = Guid.NewGuid();
        public string Name { get; set; }
        public override string ToString() => Name;
    }

    /// <summary>
    /// A node of the product tree.
    /// </summary>
    public class ProductTreeEntity : Entity { }

    public class Product : ProductTreeEntity { }

    public class AllergenGroup : Entity { }

    public class ProductTreeWarning
    {
        public string Text { get; set; }
        public override string ToString() => Text;
    }

    /// <summary>
    /// Whether a sale writes off the product itself or the ingredients of its recipe.
    /// </summary>
    public enum ProductWriteoffStrategy { Product, Ingredients }

    /// <summary>
    /// An item of the corporate structure: the chain, a group of departments or a department.
    /// </summary>
    public class DepartmentEntity : Entity
    {
        public DepartmentEntity Parent { get; set; }
    }

    public class Department : DepartmentEntity { }

    public class ProductMarkupSettings
    {
        public ProductMarkupSettings(decimal markupPercent) { MarkupPercent = markupPercent; }
        public decimal MarkupPercent { get; }
    }

    public class DateInfo
    {
        public DateInfo(DateTime date) { Date = date; }
        public DateTime Date { get; }
    }
}
