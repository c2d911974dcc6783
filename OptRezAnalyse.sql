create table Method(id_method integer primary key, name text);
create table Profile(id_profile integer primary key, name text, id_method integer, met_number integer, reac_number integer, param_number integer, var_param_number integer, x_title text, y_title text);
create table Optimization(id_optimization integer primary key, id_profile integer);
create table Data(id_data integer primary key, id_optimization integer, x_value real, y_value real);
