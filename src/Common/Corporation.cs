using System;
using System.Collections.Generic;
using System.Linq;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

using Brarovo.Data;

namespace Brarovo.UI.Common
{
    public class MultiDepartments
    {
        private List<DepartmentEntity> entities;

        public static MultiDepartments Instance { get; } = new();

        /// <summary>
        /// The corporate structure, loaded from the back-office server on first use.
        /// </summary>
        public List<DepartmentEntity> Entities =>
            entities ?? (entities = ServiceClientFactory.Call<List<DepartmentEntity>>("GetCorporateStructure").Execute());

        /// <summary>
        /// The root of the structure: the chain, or the one department of a lone restaurant.
        /// </summary>
        public DepartmentEntity ChainOrRmsSingleDepartment => Entities.Single(entity => entity.Parent == null);
    }

    /// <summary>
    /// One row of a corporate-structure tree; Department is null on group rows.
    /// </summary>
    public class CorporationControlRecord
    {
        public CorporationControlRecord(DepartmentEntity entity) { Entity = entity; }

        public DepartmentEntity Entity { get; }
        public DepartmentEntity Parent => Entity.Parent;
        public DepartmentEntity Department => Entity as Department;
        public string Name => Entity.Name;
    }

    /// <summary>
    /// The corporate structure as a tree whose rows can be checked.
    /// </summary>
    public class CheckedCorporationObjectControl : TreeList
    {
        public CheckedCorporationObjectControl()
        {
            KeyFieldName = "Entity";
            ParentFieldName = "Parent";
            Columns.Add(new TreeListColumn { Caption = "Наименование", FieldName = "Name" });
        }

        public TreeList TreeList => this;

        /// <summary>
        /// Fills DataSource with a record for each item of these types, under their parent items.
        /// </summary>
        public IEnumerable<Type> AvailableTypes
        {
            set
            {
                var entities = MultiDepartments.Instance.Entities;
                var shown = new HashSet<DepartmentEntity>();
                foreach (var entity in entities.Where(entity => value.Any(type => type.IsInstanceOfType(entity))))
                    for (var item = entity; item != null && shown.Add(item); item = item.Parent) { }
                DataSource = entities.Where(shown.Contains).Select(entity => new CorporationControlRecord(entity)).ToList();
            }
        }

        /// <summary>
        /// Check boxes, to check several items.
        /// </summary>
        public bool MultiCheck
        {
            get { return ShowCheckBoxes; }
            set { ShowCheckBoxes = value; }
        }

        public IEnumerable<object> CheckedItems => GetAllCheckedNodes().Select(GetDataRecordByNode);
    }
}
