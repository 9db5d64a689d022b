create table dwjgb
(
    saasdm varchar(20),
    hybz varchar(20),
    shlc varchar(20),
    syqx date,
    zt char(1)
);
