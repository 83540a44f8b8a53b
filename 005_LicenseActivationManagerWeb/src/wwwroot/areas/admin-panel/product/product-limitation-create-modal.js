// Modal form of ProductController.CreateLimitation.
$(function () {
    LAM.modalForm('#product-limitation-create-modal', {
        load: '/AdminPanel/Product/CreateLimitation',
        submit: '/AdminPanel/Product/CreateLimitation',
        table: PRODUCT_TABLE
    });
});
