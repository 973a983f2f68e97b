-- The sample database the examples read: a small subset shaped like SQL Server's AdventureWorks2012
-- sample, with rows of our own. Batches end in lines holding only "go".
create table Person.Person
(
    BusinessEntityID int not null primary key,
    PersonType nchar(2) not null,
    NameStyle bit not null,
    Title nvarchar(8) null,
    FirstName nvarchar(50) not null,
    MiddleName nvarchar(50) null,
    LastName nvarchar(50) not null,
    Suffix nvarchar(10) null,
    EmailPromotion int not null,
    ModifiedDate datetime not null
)
go

insert into Person.Person (BusinessEntityID, PersonType, NameStyle, Title, FirstName, MiddleName, LastName, Suffix, EmailPromotion, ModifiedDate)
values
    (1, 'EM', 0, 'Ms.', 'Helena', 'J', 'Varga', null, 0, '2009-01-07 00:00:00'),
    (2, 'EM', 0, null, 'Tomas', 'R', 'Lindqvist', null, 1, '2008-01-24 00:00:00'),
    (3, 'EM', 0, 'Mr.', 'Arjun', null, 'Mehta', 'Jr.', 0, '2007-11-04 00:00:00'),
    (4, 'EM', 0, null, 'Grace', 'L', 'Okafor', null, 0, '2007-11-28 00:00:00'),
    (5, 'EM', 0, 'Mrs.', 'Lucia', null, 'Ferreira', null, 2, '2007-12-30 00:00:00'),
    (6, 'EM', 0, null, 'Daniel', 'K', 'Brooks', null, 1, '2013-12-16 00:00:00'),
    (7, 'IN', 0, 'Mr.', 'Oskar', null, 'Nowak', null, 0, '2012-02-01 00:00:00'),
    (8, 'IN', 0, null, 'Mei', 'S', 'Tanaka', null, 1, '2011-05-15 00:00:00'),
    (9, 'SC', 0, 'Sr.', 'Pablo', null, 'Rivera', 'II', 0, '2010-08-20 00:00:00'),
    (10, 'IN', 0, null, 'Ingrid', 'M', 'Solberg', null, 2, '2012-06-03 00:00:00'),
    (11, 'VC', 0, 'Ms.', 'Amara', null, 'Diallo', null, 0, '2013-03-11 00:00:00'),
    (12, 'IN', 0, null, 'Felix', 'A', 'Wagner', null, 1, '2013-09-27 00:00:00')
go

create table HumanResources.Employee
(
    BusinessEntityID int not null primary key,
    JobTitle nvarchar(50) not null,
    ManagerID int null
)
go

insert into HumanResources.Employee (BusinessEntityID, JobTitle, ManagerID)
values
    (1, 'Chief Executive Officer', null),
    (2, 'Vice President of Engineering', 1),
    (3, 'Engineering Manager', 2),
    (4, 'Senior Tool Designer', 3),
    (5, 'Design Engineer', 3),
    (6, 'Marketing Manager', 1)
go

create table Production.UnitMeasure
(
    UnitMeasureCode nchar(3) not null primary key,
    Name nvarchar(50) not null,
    ModifiedDate datetime not null
)
go

insert into Production.UnitMeasure (UnitMeasureCode, Name, ModifiedDate)
values
    ('CM', 'Centimeter', '2008-04-30 00:00:00'),
    ('G', 'Gram', '2008-04-30 00:00:00'),
    ('IN', 'Inch', '2008-04-30 00:00:00'),
    ('KG', 'Kilogram', '2008-04-30 00:00:00'),
    ('LB', 'US pound', '2008-04-30 00:00:00')
go

create table Production.Product
(
    ProductID int not null primary key,
    Name nvarchar(50) not null,
    ProductNumber nvarchar(25) not null,
    MakeFlag bit not null,
    FinishedGoodsFlag bit not null,
    Color nvarchar(15) null,
    SafetyStockLevel smallint not null,
    ReorderPoint smallint not null,
    StandardCost money not null,
    ListPrice money not null,
    Size nvarchar(5) null,
    SizeUnitMeasureCode nchar(3) null,
    WeightUnitMeasureCode nchar(3) null,
    Weight decimal(8, 2) null,
    DaysToManufacture int not null,
    ProductLine nchar(2) null,
    Class nchar(2) null,
    Style nchar(2) null,
    ProductSubcategoryID int null,
    ProductModelID int null,
    SellStartDate datetime not null,
    SellEndDate datetime null,
    DiscontinuedDate datetime null,
    rowguid uniqueidentifier not null,
    ModifiedDate datetime not null
)
go

insert into Production.Product (ProductID, Name, ProductNumber, MakeFlag, FinishedGoodsFlag, Color, SafetyStockLevel, ReorderPoint,
    StandardCost, ListPrice, Size, SizeUnitMeasureCode, WeightUnitMeasureCode, Weight, DaysToManufacture, ProductLine, Class, Style,
    ProductSubcategoryID, ProductModelID, SellStartDate, SellEndDate, DiscontinuedDate, rowguid, ModifiedDate)
values
    (1, 'Bearing Ball', 'BB-1127', 0, 0, null, 1000, 750, 0, 0, null, null, null, null, 0, null, null, null,
        null, null, '2008-04-30 00:00:00', null, null, '59d23041-5728-4f9e-8a90-0c5dbf68e148', '2014-02-08 10:01:36'),
    (250, 'Road Frame - Blue, 52', 'FR-R72U-52', 1, 1, 'Blue', 500, 375, 352.1394, 594.83, '52', 'CM', 'LB', 2.24, 1, 'R ', 'M ', 'U ',
        14, 6, '2011-05-31 00:00:00', '2012-05-29 00:00:00', null, '85feb5b8-2dd0-4bb6-a885-57d2926550c1', '2014-02-08 10:01:36'),
    (316, 'Blade', 'BL-2036', 1, 0, null, 800, 600, 0, 0, null, null, null, null, 1, null, null, null,
        null, null, '2008-04-30 00:00:00', null, null, '89e68d1b-d75f-4ce0-8288-f16e609fb9af', '2014-02-08 10:01:36'),
    (680, 'Touring Frame - Silver, 58', 'FR-T58S-58', 1, 1, 'Silver', 500, 375, 1059.31, 1431.5, '58', 'CM', 'LB', 2.9, 1, 'T ', 'H ', 'U ',
        16, 7, '2011-05-31 00:00:00', null, null, '6bb535bf-b621-4a82-a496-464aac900b53', '2014-02-08 10:01:36'),
    (707, 'Helmet - Red', 'HL-U509-R', 0, 1, 'Red', 4, 3, 13.0863, 34.99, null, null, null, null, 0, 'S ', null, null,
        31, 33, '2011-05-31 00:00:00', null, null, '533d7650-f6eb-4885-bc2d-48fb516b3ab5', '2014-02-08 10:01:36'),
    (712, 'Cycling Cap', 'CA-1098', 0, 1, 'Multi', 4, 3, 6.9223, 8.99, 'M', null, 'G', 70.5, 0, 'S ', null, 'U ',
        19, 2, '2011-05-31 00:00:00', '2013-05-29 00:00:00', '2013-06-30 00:00:00', '2c2db831-d16a-4f4c-8c3e-da3afbbb62ab', '2014-02-08 10:01:36')
go

create proc uspGetEmployeeManagers
    @BusinessEntityID int
as
with Managers (BusinessEntityID, RecursionLevel) as
(
    select ManagerID, 1 from HumanResources.Employee where BusinessEntityID = @BusinessEntityID
    union all
    select e.ManagerID, m.RecursionLevel + 1 from HumanResources.Employee e join Managers m on e.BusinessEntityID = m.BusinessEntityID
)
select p.BusinessEntityID, p.FirstName, p.LastName
from Managers m join Person.Person p on p.BusinessEntityID = m.BusinessEntityID
order by m.RecursionLevel
go
