-- Banks and their branch offices, with the app's stored procedures as functions in schema dbo
-- (procedure dbo.X is function dbo.x). Safe to load again: it keeps existing data.
create schema if not exists dbo;

create sequence if not exists dbo.banco_codigo;
create table if not exists dbo.banco (
    codigo numeric(18) primary key default nextval('dbo.banco_codigo'),
    codigo_banco varchar(4) not null,
    descripcion varchar(100) not null,
    activo boolean not null default true,
    bic varchar(11)
);

create sequence if not exists dbo.sucursal_codigo;
create table if not exists dbo.sucursal (
    codigo numeric(18) primary key default nextval('dbo.sucursal_codigo'),
    cod_banco numeric(18) not null references dbo.banco on delete cascade,
    codigo_sucursal varchar(4) not null,
    direccion1 varchar(100),
    direccion2 varchar(100),
    codigo_postal varchar(10),
    poblacion varchar(60),
    provincia varchar(60)
);

create or replace function dbo.getbancos(solo_activos boolean)
returns table (codigo numeric) language sql as $$
    select b.codigo from dbo.banco b where b.activo or not getbancos.solo_activos order by b.codigo
$$;

create or replace function dbo.getbanco(codigo numeric)
returns table (codigo numeric, codigo_banco varchar, descripcion varchar, activo boolean, bic varchar) language sql as $$
    select b.codigo, b.codigo_banco, b.descripcion, b.activo, b.bic from dbo.banco b where b.codigo = getbanco.codigo
$$;

create or replace function dbo.insertbanco(activo boolean, codigo_banco varchar default null,
    descripcion varchar default null, bic varchar default null)
returns table (codigo numeric) language sql as $$
    insert into dbo.banco (codigo_banco, descripcion, activo, bic)
    values (insertbanco.codigo_banco, insertbanco.descripcion, insertbanco.activo, insertbanco.bic)
    returning banco.codigo
$$;

create or replace function dbo.updatebanco(codigo numeric, activo boolean, codigo_banco varchar default null,
    descripcion varchar default null, bic varchar default null)
returns void language sql as $$
    update dbo.banco set codigo_banco = updatebanco.codigo_banco, descripcion = updatebanco.descripcion,
        activo = updatebanco.activo, bic = updatebanco.bic
    where banco.codigo = updatebanco.codigo
$$;

create or replace function dbo.deletebanco(codigo numeric)
returns void language sql as $$
    delete from dbo.banco b where b.codigo = deletebanco.codigo
$$;

create or replace function dbo.getsucursalesbanco(codigo numeric)
returns table (codigo numeric) language sql as $$
    select s.codigo from dbo.sucursal s where s.cod_banco = getsucursalesbanco.codigo order by s.codigo
$$;

create or replace function dbo.getsucursal(codigo numeric)
returns table (cod_banco numeric, codigo_sucursal varchar, direccion1 varchar, direccion2 varchar,
    codigo_postal varchar, poblacion varchar, provincia varchar) language sql as $$
    select s.cod_banco, s.codigo_sucursal, s.direccion1, s.direccion2, s.codigo_postal, s.poblacion, s.provincia
    from dbo.sucursal s where s.codigo = getsucursal.codigo
$$;

create or replace function dbo.insertsucursal(cod_banco numeric, codigo_sucursal varchar default null,
    direccion1 varchar default null, direccion2 varchar default null, codigo_postal varchar default null,
    poblacion varchar default null, provincia varchar default null)
returns table (codigo numeric) language sql as $$
    insert into dbo.sucursal (cod_banco, codigo_sucursal, direccion1, direccion2, codigo_postal, poblacion, provincia)
    values (insertsucursal.cod_banco, insertsucursal.codigo_sucursal, insertsucursal.direccion1, insertsucursal.direccion2,
        insertsucursal.codigo_postal, insertsucursal.poblacion, insertsucursal.provincia)
    returning sucursal.codigo
$$;

create or replace function dbo.updatesucursal(codigo numeric, cod_banco numeric, codigo_sucursal varchar default null,
    direccion1 varchar default null, direccion2 varchar default null, codigo_postal varchar default null,
    poblacion varchar default null, provincia varchar default null)
returns void language sql as $$
    update dbo.sucursal set cod_banco = updatesucursal.cod_banco, codigo_sucursal = updatesucursal.codigo_sucursal,
        direccion1 = updatesucursal.direccion1, direccion2 = updatesucursal.direccion2,
        codigo_postal = updatesucursal.codigo_postal, poblacion = updatesucursal.poblacion,
        provincia = updatesucursal.provincia
    where sucursal.codigo = updatesucursal.codigo
$$;

create or replace function dbo.deletesucursal(codigo numeric)
returns void language sql as $$
    delete from dbo.sucursal s where s.codigo = deletesucursal.codigo
$$;
