create table radnja(id integer identity primary key, sifra_robe nvarchar(50), naziv_robe nvarchar(100))
